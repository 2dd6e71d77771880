/*
 * Holds a distribution list's members as strings; unlike the IO lists, Members starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class DistributionListMembersPDto : StatusPDto
    {
        public IList<string> Members { get; set; }
    }
}
