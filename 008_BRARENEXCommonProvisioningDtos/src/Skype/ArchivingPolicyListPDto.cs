using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// Archiving policy configuration list provisioning data transfer object.
    /// </summary>
    public class ArchivingPolicyListPDto : StatusPDto
    {
        /// <summary>
        /// Archiving policy configuration list.
        /// </summary>
        public List<ArchivingPolicyPDto> ArchivingPolicy;
    }
}
