using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.Worker.PowerShellCore.SharePoint;

namespace BRARENEX.Worker.SharePoint
{
    public static class SharePointFactory
    {
        /// <summary>
        /// The on-premises worker for OnPremise or a named server version; Cloud (SharePoint Online, the
        /// Office 365 service's) gives null.
        /// </summary>
        public static SharePointBase CreateSharePointObject(SharePointServerSettingsPDto settings, HCLogging _logger)
        {
            return settings.ServerVersion == SharePointServerVersion.Cloud ? null : new SharePointServer(settings, _logger);
        }

        /// <summary>
        /// The farm shell of the version the settings name; OnPremise, which names none, and 2019 take the 2016 one.
        /// </summary>
        internal static SharePointPowerShellBase CreateSharePointPowerShell(SharePointServerSettingsPDto settings)
        {
            switch (settings.ServerVersion)
            {
                case SharePointServerVersion.SharePointServer2010:
                    return new SharePointPowerShell2010(settings);
                case SharePointServerVersion.SharePointServer2013:
                case SharePointServerVersion.SharePointFoundation2013:
                    return new SharePointPowerShell2013(settings);
                default:
                    return new SharePointPowerShell2016(settings);
            }
        }
    }
}
