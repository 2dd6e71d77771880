/*
 * Holds an OU, an SMTP address and an AdUserAccountControl value, with inherited settings; only OU
 * and SmtpAddress carry Logging attributes.
 */
using BRARENEX.Common.Constants.ActiveDirectory;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeUpdateAccountControlPDto : ExchangeSettingsPDto
    {
        [Logging("OU")]
        public string OU { get; set; }

        [Logging("SmtpAddress")]
        public string SmtpAddress { get; set; }

        public AdUserAccountControl UserAccountControl { get; set; }

    }
}
