/*
 * Holds MobilityPolicyPDto entries with status; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class MobilityPolicyListPDto : StatusPDto
    {
        public List<MobilityPolicyPDto> MobilityPolicy { get; set; }
    }
}
