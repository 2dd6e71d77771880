/*
 * Loads settings once from an XML string stored in the registry into three static properties,
 * which callers read and may overwrite. Any missing value or error leaves a property null.
 */
using System.Linq;
using System.Xml.Linq;

namespace BRARENEX.Common.Helpers
{
    public static class Configurations
    {
        //UserName
        private static string primaryServerUserName;
        //Password
        private static string primaryServerUserPassword;

        public static string ApiBasePath { get; set; }
        public static string PrimaryServerUserName
        {
            get { return primaryServerUserName; }
            set { primaryServerUserName = value; }
        }

        public static string PrimaryServerUserPassword
        {
            get { return primaryServerUserPassword; }
            set { primaryServerUserPassword = value; }
        }

        /// <summary>
        /// Runs once, before the first use of any member, so registry changes made later are not
        /// seen unless a caller sets a property.
        /// </summary>
        static Configurations()
        {
            try
            {
                var valueParams = RegistrySettingsHelper.ReadRegSetting(Constants.HC_REGPATH);

                // An absent or empty registry value leaves all three properties null.
                if (string.IsNullOrEmpty(valueParams))
                    return;

                // Malformed XML throws here and the empty catch swallows it, so every property
                // stays null.
                XElement xEle = XElement.Parse(valueParams);

                //web api client url
                ApiBasePath = xEle.Descendants("ApplicationInstalledDirectory").Select(e => e.ValueFromConfigValues("ApiBasePath")).FirstOrDefault();

                //Windows user name
                PrimaryServerUserName = xEle.Descendants("ApplicationInstalledDirectory").Select(e => e.ValueFromConfigValues("PrimaryServerUserName")).FirstOrDefault();

                //Windows user password
                PrimaryServerUserPassword = xEle.Descendants("PrimaryServerCredentials").Select(e => e.ValueFromConfigValues("PrimaryServerUserPassword")).FirstOrDefault();

            }
            catch { }
        }

        public static bool UpdatePrimaryServerCredentials(string userName, string userPassword)
        { return true; }

    }
}
