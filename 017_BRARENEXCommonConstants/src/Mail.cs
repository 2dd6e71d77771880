/*
 * Groups mail product and resource strings under Resources.Mail; each is a compile-time const, so
 * changing a value means rebuilding the code that reads it.
 */
namespace BRARENEX.Common.Constants
{
    public  partial class Resources
    {
        public class Mail
        {
            //Product Names

            public const string Maildomains = "maildomains";
            /// <summary>
            /// Differs from Maildomains only by its capital M, so only case-insensitive comparisons
            /// treat the two as equal.
            /// </summary>
            public const string MaildomainsInWebsiteReport = "Maildomains";
            public const string SpamExperts = "spamexperts";
            public const string Mailboxes = "mailboxes";
            public const string MailBoxSize = "mailboxsize";
            public const string DistributionLists = "distributionlists";
            public const string Databases = "databases";
        }
    }
}
