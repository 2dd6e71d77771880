/*
 * Describes one permission entry as three strings: user name, permission and target; unlike its
 * neighbours, it has no status fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
public class UserPermissionPDto
	{
		public string UserName { get; set; }
		public string Permission { get; set; }
		public string ApplyTo { get; set; }

	}
}
