namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Default administrator account names; Root is lower case, unlike the other two.
    /// </summary>
    public class VmAdminNames
    {
        /// <summary>
        /// Windows Administrator account
        /// </summary>
        public const string Administrator = "Administrator";

        /// <summary>
        ///Linux Admin account
        /// </summary>
        public const string Admin = "Admin";

        /// <summary>
        /// Linux root account.
        /// </summary>
        public const string Root = "root";
    }
}
