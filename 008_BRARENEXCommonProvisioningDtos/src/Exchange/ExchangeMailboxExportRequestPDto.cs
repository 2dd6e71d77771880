
/*
 * Carries a user email, a PST export path and a request name string, with inherited settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxExportRequestPDto : ExchangeSettingsPDto
    {
        /// <summary>
        /// Each property carries a Logging attribute whose argument matches its own name.
        /// </summary>
        [Logging("UserEmail")]
        public string UserEmail { get; set; }

        [Logging("PstExportPath")]
        public string PstExportPath { get; set; }

        [Logging("RequestNameGuid")]
        public string RequestNameGuid { get; set; }

    }
}
