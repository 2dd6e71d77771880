/*
 * Lists mailbox type strings in short and mailbox-suffixed forms, plus the capitalized Room and
 * Equipment types.
 */
namespace BRARENEX.Common.Constants
{
    public class MailboxTypes
    {
        #region Property
        public const string User = "user";
        public const string Shared = "shared";
        public const string Linked = "linked";
        /// <summary>
        /// Each short form has a suffixed twin, such as "user" and "usermailbox".
        /// </summary>
        public const string UserMailbox = "usermailbox";
        public const string SharedMailbox = "sharedmailbox";
        public const string LinkedMailbox = "linkedmailbox";
        public const string Room = "Room";
        public const string Equipment = "Equipment";
        #endregion
    }
}
