using System.Collections.Generic;
using Newtonsoft.Json;
using System.Collections;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Result of a bulk create; the status comes from the base class and each row keeps its own
    /// outcome.
    /// </summary>
    public class ExchangeBulkUserListPDto : StatusPDto
    {
        #region constructor

        public ExchangeBulkUserListPDto() : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        ///     Gets or sets users
        /// </summary>
        public IList<ExchangeBulkUserPDto> ExchangeBulkUsers { get; set; }

        /// <summary>
        ///     Gets or sets users not created
        /// </summary>
        public int UsersNotCreated { get; set; }

        #endregion
    }
}
