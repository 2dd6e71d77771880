/*
 * Collects Exchange strings in Resources.Exchange, split by the comments into product names,
 * client access protocols, mailbox limits and quota types. Values are lowercase words, some
 * prefixed with exchange so they differ from the plain Mail constants, as SpamExperts here does
 * from Mail.SpamExperts.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class Exchange
        {
            // product Names

            public const string Mailbox = "exchangemailboxes";
            /// <summary>
            /// Holds the same string as ExchangeMailDomains below, so either constant matches the
            /// same value.
            /// </summary>
            public const string MailDomains = "exchangemaildomains";
            public const string ResourceMailbox = "resourcemailbox";
            public const string MailboxSize = "exchangemailboxsize";
            // client Access
            public const string IMAP = "imap";
            public const string POP = "pop";
            public const string MAPI = "mapi";
            /// <summary>
            /// The only client access value with a slash in it, so it must be matched as a whole
            /// string.
            /// </summary>
            public const string OWA = "owa/http";
            public const string ActiveSync = "activesync";
            public const string BB = "blackberry";
            // mailbox
            public const string InComingMessageSize = "inmsgsize";
            public const string OutGoingMessageSize = "outmsgsize";
            public const string ProhibitSend = "prohibitsend";
            public const string WarnAt = "warnat";
            public const string ArchiveMailboxSize = "archivemailboxsize";
            /// <summary>
            /// Plural, unlike ArchiveMailboxSize, which holds the size counterpart.
            /// </summary>
            public const string ArchiveMailbox = "archivemailboxes";


            // QuotaTypes
            public const string ExchangeMailDomains = "exchangemaildomains";
            public const string DistributionList = "exchangedistributionlists";
            public const string IncomingMessageSizeLimit = "incomingmsgsizelimit";
            public const string LitigationHold = "litigationhold";
            public const string JournalRule = "journalrules";
            public const string PublicFolder = "publicfolders";
            public const string PublicFolderSize = "publicfoldersize";
            public const string SpamExperts = "exchangespamexperts";
            public const string MaximumRecipients = "maximumrecipients";
        }
    }
}
