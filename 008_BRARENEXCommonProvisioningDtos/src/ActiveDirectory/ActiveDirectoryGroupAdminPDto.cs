/*
 * Carries the fields for a group management request: a ManagedBy value, the object's name and DN,
 * and the organization's OU DN.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ActiveDirectoryGroupAdminPDto : ActiveDirectorySettingsPDto
    {
        public string ManagedBy { get; set; }
        public string ObjectName { get; set; }
        public string ObjectDn { get; set; }
        public string OrganizationOuDn { get; set; }
    }
}
