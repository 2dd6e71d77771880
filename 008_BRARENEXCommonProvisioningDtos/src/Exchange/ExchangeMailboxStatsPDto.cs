/*
 * Reports mailbox statistics on top of StatusPDto. Every figure is stored as a string, including
 * counts, sizes and logon times. Values stay formatted exactly as supplied, and callers must parse
 * them before comparing or sorting numerically.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxStatsPDto: StatusPDto
    {
        /// <summary>
        /// Because the count is a string, "10" sorts before "9" in an ordinal string comparison.
        /// </summary>
        public string ItemCount
        {
            get;
            set;
        }

        public string TotalItemSize
        {
            get;
            set;
        }

        public string DeletedItemCount
        {
            get;
            set;
        }

        public string TotalDeletedItemSize
        {
            get;
            set;
        }

        public string LastLogonTime
        {
            get;
            set;
        }

        public string LastLogoffTime
        {
            get;
            set;
        }

        public string Database
        {
            get;
            set;
        }

        public string StorageLimitStatus
        {
            get;
            set;
        }

        public string LastLoggedOnUserAccount
        {
            get;
            set;
        }

        public ExchangeMailboxStatsPDto()
        {
        }
    }
}
