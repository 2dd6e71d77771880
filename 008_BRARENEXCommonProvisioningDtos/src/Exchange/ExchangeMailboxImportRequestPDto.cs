/*
 * Holds a user email, a PST import path and a request name string, with inherited settings; unlike
 * the export request, none of these properties has a Logging attribute.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxImportRequestPDto : ExchangeSettingsPDto
    {
        public string UserEmail { get; set; }

        public string PstImportPath { get; set; }

        public string RequestNameGuid { get; set; }

    }
}
