/*
 * Holds one resource mailbox's details. The enabled and disabled flags are strings rather than
 * booleans, so callers must read them as text.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ResourceMailboxPDto : StatusPDto
    {
        public string MailDomain { get; set; }

        public string PrimarySmtpAddress { get; set; }

        public string IsActiveSynEnabled { get; set; }

        public string IsMailboxDisabled { get; set; }

        public string DisplayName { get; set; }

        public string MailboxType { get; set; }

        public string SamAccName { get; set; }
    }
}
