/*
 * Holds a list of organizational units alongside the status fields of StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class OrganizationalUnitListPDto :StatusPDto
    {
        public IList<OrganizationalUnitPDto> OrganizationalUnits { get; set; }
    }
}
