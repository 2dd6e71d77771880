/*
 * Holds DistributionListPDto entries with status; the list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class DistributionListsPDto : StatusPDto
    {
        public IList<DistributionListPDto> DistributionLists { get; set; }
    }
}
