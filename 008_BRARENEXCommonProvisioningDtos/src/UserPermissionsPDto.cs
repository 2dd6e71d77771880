/*
 * Wraps a list of UserPermissionPDto entries so they travel with the status fields inherited from
 * StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
	public class UserPermissionsPDto : StatusPDto
	{
		public IList<UserPermissionPDto> UserPermissions { get; set; }
		
	}
}
