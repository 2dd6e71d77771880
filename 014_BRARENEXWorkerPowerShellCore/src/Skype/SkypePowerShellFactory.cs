/*
 * Chooses the Skype PowerShell implementation for the server version named in the settings,
 * reading nothing else from them and passing nothing to the constructed object.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Worker.PowerShellCore;

namespace BRARENEX.Worker.PowerShellCore.Skype
{
    public static class SkypePowerShellFactory
    {
        #region skype
        /// <summary>
        /// Only SkypeForBusiness2015 and SkypeForBusiness2019 are mapped to an implementation.
        /// </summary>
        public static SkypePowerShellBase CreateSkypePowerShellObject(SkypeServerSettingsPDto settings)
        {
            var skypeServerVersion = settings.ServerVersion;
            switch (skypeServerVersion)
            {
                case SkypeServerVersion.SkypeForBusiness2015:
                    return new SkypePowerShell2015();
                case SkypeServerVersion.SkypeForBusiness2019:
                    return new SkypePowerShell2019();
            }
            // Every other version falls through to null, so callers must check the result before
            // using it.
            return null;
        }
        #endregion

    }
}
