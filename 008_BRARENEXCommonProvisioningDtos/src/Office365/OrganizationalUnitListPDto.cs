/*
 * Wraps organizational units with inherited status fields; the list starts empty, not null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
	public class OrganizationalUnitListPDto : StatusPDto
	{
		public IList<OrganizationalUnitPDto> OrganizationalUnits { get; set; } = new List<OrganizationalUnitPDto>();
	}
}
