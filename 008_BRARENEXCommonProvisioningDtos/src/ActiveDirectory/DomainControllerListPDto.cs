/*
 * Wraps a list of domain controllers in a StatusPDto-derived response.
 */
using System.Collections.Generic;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class DomainControllerListPDto : StatusPDto
    {
        public IList<DomainControllerPDto> DomainControllers { get; set; }
    }
}
