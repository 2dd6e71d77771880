/*
 * Defines the two mailbox user roles, User and Admin, as strings.
 */
namespace BRARENEX.Common.Constants
{
    public class MailboxUserTypes
    {
        #region Property
        public const string User = "User";
        public const string Admin = "Admin";
        #endregion
    }
}
