/*
 * Holds string constants for platform names, template and cloud types, and enablement states. Each
 * value is exact text, so case and hyphens matter when comparing.
 */
namespace BRARENEX.Common.Constants
{
    public class Platforms
    {
        #region Platfrom constants
        public const string Windows = "Windows";
        public const string Linux = "Linux";
        public const string Default = "Default";
        /// <summary>
        /// These hyphenated values differ from Windows and Linux above, so a case-sensitive
        /// equality check between the two forms never matches.
        /// </summary>
        public const string OnPremisesWindows = "OnPremises-Windows";
        public const string OnPremisesLinux = "OnPremises-Linux";
        public const string OnPremisesRemote = "OnPremises-Remote";
        public const string OnCloud = "OnCloud";
        #endregion

        #region Template types
        public const string Remote = "remote";
        #endregion

        #region Cloud types
        public const string Cloud = "cloud";
        #endregion

        #region Enablement constants
        public const string Enabled = "Enabled";
        public const string Disabled = "Disabled";
        #endregion
    }
}
