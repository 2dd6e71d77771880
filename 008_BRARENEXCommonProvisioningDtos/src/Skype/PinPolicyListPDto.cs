using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// PIN policy configuration list provisioning data transfer object.
    /// </summary>
    public class PinPolicyListPDto : StatusPDto
    {
        /// <summary>
        /// PIN policy configuration list.
        /// </summary>
        public List<PinPolicyPDto> PinPolicy;
    }
}
