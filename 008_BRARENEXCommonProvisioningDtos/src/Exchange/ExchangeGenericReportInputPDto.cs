using Newtonsoft.Json;
using System.Collections.Generic;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Describes a custom report to run: the command, whether filtering applies, and which fields
    /// to return.
    /// </summary>
    public class ExchangeGenericReportInputPDto : ExchangeSettingsPDto
    {
        #region Constructor
        public ExchangeGenericReportInputPDto() : base()
        {
            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets Command
        /// </summary>
        [Logging("Command")]
        public string Command { get; set; }

        /// <summary>
        /// Gets or sets FilterEnabled
        /// </summary>
        public bool FilterEnabled { get; set; }

        /// <summary>
        /// Output Fields
        /// </summary>
        public List<ExchangeGenericReportArgumentsPDto> ExchangeCustomReportOutputFields { get; set; }
        #endregion
    }
}
