using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Worker.PowerShell.Skype;
using BRARENEX.Worker.PowerShellCore;

namespace BRARENEX.Worker.PowerShellCore.Skype
{
    public static class SkypePowerShellFactory
    {
        #region skype
        /// <summary>
        /// Only Skype2015 and Skype2019 are mapped to an implementation.
        /// </summary>
        public static SkypePowerShellBase CreateSkypePowerShellObject(SkypeServerSettingsPDto settings)
        {
            var skypeServerVersion = settings.SkypeServerVersion;
            switch (skypeServerVersion)
            {
                case SkypeServerVersion.Skype2015:
                    return new SkypePowerShell2015();
                case SkypeServerVersion.Skype2019:
                    return new SkypePowerShell2019();
            }
            // Any other version returns null, so callers must check the result before using it.
            return null;
        }
        #endregion

    }
}
