/*
 * Holds mail domain constants, including the default admin aliases.
 */
namespace BRARENEX.Common.Constants
{
    public class MailDomainConstants
    {
        #region Property
        /// <summary>
        /// Splitting this on ';' yields six alias names.
        /// </summary>
        public const string AdminDefaultAlias = "postmaster;admin;administrator;supervisor;hostmaster;webmaster";
        public const string AllAvailable = "ALLAVAILABLE";

        #endregion
    }
}
