using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Worker.Skype
{
    public static class SkypeFactory
    {
        /// <summary>
        /// The worker of the settings' server version; null for a version with no worker (Lync), so
        /// callers must check before using the result.
        /// </summary>
        public static SkypeBase CreateSkypeObject(SkypeServerSettingsPDto settings, HCLogging _logger)
        {
            switch (settings.ServerVersion)
            {
                case SkypeServerVersion.SkypeForBusiness2019:
                    return new SkypeForBusiness2019(settings, _logger);
                case SkypeServerVersion.SkypeForBusiness2015:
                    return new SkypeForBusiness2015(settings, _logger);
            }
            return null;
        }
    }
}
