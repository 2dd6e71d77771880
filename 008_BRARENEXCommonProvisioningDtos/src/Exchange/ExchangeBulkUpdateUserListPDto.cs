using System.Collections.Generic;
using Newtonsoft.Json;
using System.Collections;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Input for a bulk update; the users share the settings inherited from the base class and the
    /// policy settings below.
    /// </summary>
    public class ExchangeBulkUpdateUserListPDto : ExchangeSettingsPDto
    {
        #region constructor

        public ExchangeBulkUpdateUserListPDto() : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        ///     Gets or sets users
        /// </summary>
        public IList<ExchangeBulkUserPDto> ExchangeBulkUsers { get; set; }

        /// <summary>
        /// Gets or sets policy settings
        /// </summary>
        public PolicySettingsPDto PolicySettings { get; set; }

        /// <summary>
        ///     Gets or sets users not updated
        /// </summary>
        public int UsersNotUpdated { get; set; }          
        #endregion
    }
}
