using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Worker.ActiveDirectory;
using BRARENEX.Worker.PowerShellCore;

namespace BRARENEX.Worker.Skype
{
    /// <summary>
    /// Declares no members, so every call resolves to SkypeBase's own implementations.
    /// </summary>
    public class SkypeForBusiness2015: SkypeBase
    {
        
        
    }
}
