using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Worker.ActiveDirectory;
using BRARENEX.Worker.PowerShellCore;

namespace BRARENEX.Worker.Skype
{
    /// <summary>
    /// Declares no operations, so every call resolves to SkypeBase's own implementations.
    /// </summary>
    public class SkypeForBusiness2015: SkypeBase
    {
        public SkypeForBusiness2015(SkypeServerSettingsPDto settings, HCLogging logger) : base(settings, logger) { }
    }
}
