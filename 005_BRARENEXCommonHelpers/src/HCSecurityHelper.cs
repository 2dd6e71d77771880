namespace BRARENEX.Common.Helpers
{
    public static class HCSecurityHelper
    {
        /// <summary>
        /// A Windows login (domain\user) in the claims form the farm names users by, i:0#.w|domain\user
        /// (lower case); a login that holds a colon is taken as encoded already and comes back as it is.
        /// </summary>
        public static string EncodeClaim(string login)
        {
            if (string.IsNullOrEmpty(login) || login.IndexOf(':') >= 0)
                return login;
            return "i:0#.w|" + login.ToLower();
        }
    }
}
