using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;

namespace BRARENEX.Worker.ActiveDirectory
{
    public static class ActiveDirectoryFactory
    {
        /// <summary>
        /// Always returns null whatever the settings or logger, so callers must null-check before
        /// using the manager.
        /// </summary>
        public static ActiveDirectoryManager CreateActiveDirectoryObject(ActiveDirectorySettingsPDto settings, HCLogging _logger)
        {
            ActiveDirectoryManager activeDirectoryManager;

            activeDirectoryManager = null;

            return activeDirectoryManager;
        }
    }
}
