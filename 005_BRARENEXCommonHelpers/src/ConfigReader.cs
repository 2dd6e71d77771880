/*
 * Exposes appSettings entries as static string properties that read the configuration on each
 * access, returning raw text.
 */
using System.Web;
using System.Configuration;

namespace BRARENEX.Common.Helpers
{
    public static class ConfigReader
    {
        #region Provisioning settings

        public static string MaxBulkLimit
        {
            get
            {
                return ReadConfig("MaxBulkLimit");
            }
        }

        public static string SyncOfferingMargin
        {
            get
            {
                return ReadConfig("SyncOfferingMargin");
            }
        }
         #endregion
        
        private static string ReadConfig(string key)
        {
            // A missing key gives null.
            return ConfigurationManager.AppSettings[key];
        }
    }
}
