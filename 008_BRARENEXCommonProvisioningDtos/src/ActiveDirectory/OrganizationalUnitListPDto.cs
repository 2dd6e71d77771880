/*
 * Wraps a list of organizational units in a StatusPDto-derived response.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationalUnitListPDto : StatusPDto
    {
        public IList<OrganizationalUnitPDto> OrganizationalUnits { get; set; }
    }
}
