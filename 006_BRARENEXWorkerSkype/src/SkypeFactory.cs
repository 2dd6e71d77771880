using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Worker.Skype
{
    public static class SkypeFactory
    {
        /// <summary>
        /// Always returns null whatever the settings, so callers must check before using the
        /// result.
        /// </summary>
        public static SkypeBase CreateSkypeObject(SkypeServerSettingsPDto settings, HCLogging _logger)
        {
            return null;
        }
    }
}
