using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// A single field name and value pair used to choose or filter report output fields.
    /// </summary>
    public class ExchangeGenericReportArgumentsPDto : ExchangeSettingsPDto
    {
        #region Constructor
        public ExchangeGenericReportArgumentsPDto() : base()
        {

        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets FieldName
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets FieldValue
        /// </summary>
        public string FieldValue { get; set; }
        #endregion
    }
}
