using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// Location policy configuration list provisioning data transfer object.
    /// </summary>
    public class LocationPolicyListPDto : StatusPDto
    {
        /// <summary>
        /// Location policy configuration list.
        /// </summary>
        public List<LocationPolicyPDto> LocationPolicy;
    }
}
