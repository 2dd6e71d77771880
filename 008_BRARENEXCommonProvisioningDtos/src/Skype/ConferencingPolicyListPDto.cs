/*
 * Holds conferencing policies as ConferencingPolicyPDto entries with status; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class ConferencingPolicyListPDto : StatusPDto
    {
        public List<ConferencingPolicyPDto> ConferencingPolicy { get; set; }
    }
}
