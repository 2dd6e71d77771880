/*
 * Reads a user entry's account, name and mail attributes. Each public reader is a one-line call
 * into Read, which fetches the named property through Common.GetProperty. Read turns any exception
 * into a logged error and a null result, so a null does not tell a missing attribute apart from a
 * failed read.
 */
using System.DirectoryServices;
using BRARENEX.Common.Logging;

namespace BRARENEX.Worker.ActiveDirectory
{
    /// <summary>
    /// Reads the naming attributes of a user entry. A missing attribute gives null; a failed read is
    /// logged and gives null too.
    /// </summary>
    public static class AdNamingContextProperties
    {
        public const string SAMAccountName = ActiveDirectoryManager.SAMAccountName;

        public static string GetSamAccountName(DirectoryEntry entry, HcLogger logger)
        {
            return Read(entry, SAMAccountName, logger);
        }

        public static string GetUserPrincipalName(DirectoryEntry entry, HcLogger logger)
        {
            return Read(entry, ActiveDirectoryManager.UserPrincipalName, logger);
        }

        public static string GetGivenName(DirectoryEntry entry, HcLogger logger)
        {
            return Read(entry, ActiveDirectoryManager.GivenName, logger);
        }

        public static string GetLastName(DirectoryEntry entry, HcLogger logger)
        {
            return Read(entry, ActiveDirectoryManager.Sn, logger);
        }

        public static string GetEmailAddress(DirectoryEntry entry, HcLogger logger)
        {
            return Read(entry, ActiveDirectoryManager.Mail, logger);
        }

        public static string GetProxyAddress(DirectoryEntry entry, HcLogger logger)
        {
            return Read(entry, ActiveDirectoryManager.ProxyAddresses, logger);
        }

        private static string Read(DirectoryEntry entry, string propertyName, HcLogger logger)
        {
            try
            {
                return Common.GetProperty(ref entry, propertyName);
            }
            catch (System.Exception e)
            {
                // logger must not be null here, or the catch block itself throws a
                // NullReferenceException.
                logger.LogError(e.Message, e.StackTrace);
                return null;
            }
        }
    }
}
