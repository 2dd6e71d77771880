/*
 * Holds mailbox statistics together with the inherited status fields. Every value here is a
 * string, including counts, sizes and logon times, so this record enforces no numeric or date
 * format and readers must parse each value themselves.
 */
using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeMailboxStatsPDto : StatusPDto
    {
        public string ItemCount { get; set; }

        public string TotalItemSize { get; set; }

        public string DeletedItemCount { get; set; }

        public string TotalDeletedItemSize { get; set; }

        public string LastLogonTime { get; set; }

        public string LastLogoffTime { get; set; }

        public string Database { get; set; }

        public string StorageLimitStatus { get; set; }

        public string LastLoggedOnUserAccount { get; set; }
    }
}
