/*
 * Wraps a list of domain controller entries with the status fields inherited from StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class DomainControllerListPDto : StatusPDto
    {
        public IList<DomainControllerPDto> DomainControllers { get; set; }
    }
}
