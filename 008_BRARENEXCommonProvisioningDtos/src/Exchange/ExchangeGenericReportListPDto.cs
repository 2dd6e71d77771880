using System.Collections.Generic;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Tabular report result; each record maps a field name to its value as text.
    /// </summary>
    public class ExchangeGenericReportListPDto : StatusPDto
    {
        #region constructor

        public ExchangeGenericReportListPDto() : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        ///     Gets or sets Records
        /// </summary>
        public List<Dictionary<string, string>> Records { get; set; }

        /// <summary>
        ///     Gets or sets Record count
        /// </summary>
        public int RecordCount { get; set; }          
        #endregion
    }
}
