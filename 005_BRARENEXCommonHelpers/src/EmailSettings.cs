/*
 * Holds the addresses, subject, body and SMTP connection options for one email as plain settable
 * properties, with no checks or defaults of its own, so unset strings stay null.
 */
namespace BRARENEX.Common.Helpers
{
    public class EmailSettings
    {
        public string ToAddress { get; set; }
        public string EMailSubject { get; set; }
        public string CcAddress { get; set; }
        public string BccAddress { get; set; }
        public string EmailBody { get; set; }
        public string SmtpServer { get; set; }
        /// <summary>
        /// No range check is made here, so an instance whose port is never set carries port 0.
        /// </summary>
        public int SmtpPort { get; set; }
        public bool SmtpAuthentication { get; set; }
        public bool EnableSsl { get; set; }
        public string AuthUser { get; set; }
        public string AuthPassword { get; set; }
        public string FromAddress { get; set; }
        public bool AllowPDF { get; set; }
        public string DisplayName { get; set; }
        public string MailDeliveryType { get; set; }
        public string DnsServer { get; set; }
    }
}
