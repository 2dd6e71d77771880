/*
 * Plain data holders for one domain controller's name, FQDN and IP address, plus a status-carrying
 * wrapper that holds a list of them.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class DomainControllerPDto
    {
        public string Name { get; set; }
        public string Fqdn { get; set; }
        public string IpAddress { get; set; }
    }

    public class DomainControllerListPDto : StatusPDto
    {
        public IList<DomainControllerPDto> DomainControllers { get; set; }
    }
}
