/*
 * Holds an SMTP address and a mailbox type string, on top of the settings inherited from
 * ExchangeSettingsPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeChangeMailboxTypePDto : ExchangeSettingsPDto
    {
        public string SmtpAddress { get; set; }

        public string MailboxType { get; set; }

    }
}
