/*
 * Extends the mailbox settings record with archive details; quotas, size and the disabled state
 * are all strings, so any parsing into numbers or booleans falls to the reader.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchangeArchiveMailboxPDto : Office365.ExchangeMailboxSettingsPDto
    {
        public string ArchiveDatabase { get; set; }

        public string ArchiveName { get; set; }

        public string ArchiveQuota { get; set; }

        public string ArchiveWarningQuota { get; set; }

        public string ArchiveMailboxSize { get; set; }

        public string IsDisabledArchiveMailbox { get; set; }
    }
}
