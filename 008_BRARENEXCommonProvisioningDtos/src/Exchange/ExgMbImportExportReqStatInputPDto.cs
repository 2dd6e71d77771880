/*
 * Holds a request name and a user email, together with inherited settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExgMbImportExportReqStatInputPDto : ExchangeSettingsPDto
    {
        public string RequestName { get; set; }
        public string UserEmail { get; set; }

    }
}
