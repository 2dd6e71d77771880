using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;

namespace BRARENEX.Worker.ActiveDirectory
{
    public static class ActiveDirectoryFactory
    {
        /// <summary>
        /// A manager for the domain controller, root OU and admin account of the settings.
        /// </summary>
        public static ActiveDirectoryManager CreateActiveDirectoryObject(ActiveDirectorySettingsPDto settings, HCLogging _logger)
        {
            ActiveDirectoryManager activeDirectoryManager;

            activeDirectoryManager = new ActiveDirectoryManager(settings.DomainController,
                settings.RootOrganizationalUnitPath, settings.ADAdmin, settings.ADAdminPassword, _logger);

            return activeDirectoryManager;
        }
    }
}
