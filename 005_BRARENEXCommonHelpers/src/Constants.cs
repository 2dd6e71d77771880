/*
 * Shared string constants: operating-system display names, delivery-mode and hypervisor tags, and
 * registry key and value names.
 */
namespace BRARENEX.Common.Helpers
{
    public class Constants
    {
        public const string WINDOWS_2000 = "Windows 2000";
        public const string WINDOWS_XP = "Windows XP";
        public const string WINDOWS_2003_SERVER = "Windows 2003 Server";
        public const string WINDOWS_2008_SERVER_R2 = "Windows 2008 Server R2";
        public const string WINDOWS_2008_SERVER = "Windows 2008 Server";
        public const string WINDOWS_2012_SERVER = "Windows 2012 Server";
        public const string WINDOWS_2012_SERVER_R2 = "Windows 2012 Server R2";
        public const string DIRECT_DELIVERY = "DIRECT_DELIVERY";
        public const string SMTP_DELIVERY = "SMTP_DELIVERY";
        public const string HYPER_V = "HYPERV";

        /// <summary>
        /// Configurations' static constructor reads its XML settings under this key. The doubled
        /// backslashes give single separators.
        /// </summary>
        public const string HC_REGPATH = "SOFTWARE\\Brivodor\\WebServerManager";
        public const string HC_REG_LOGGING = "Logging";
        public const string HC_REG_GENERAL = "General";
        /// <summary>
        /// Equals HC_REGPATH and HC_REG_GENERAL joined by a backslash, so change them together.
        /// </summary>
        public const string HC_REG_GENERAL_PATH = "SOFTWARE\\Brivodor\\WebServerManager\\General";
    }
}
