using BRARENEX.Common.Provisioning.Dtos.Exchange;
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// A group with its roles, members and organization; Roles and Users carry their own status.
    /// </summary>
    public class SharePointGroupPDto : SharePointServerSettingsPDto
    {
        [Logging("GroupName")]
        public string GroupName { get; set; }
        /// <summary>
        /// GroupName and GroupLogin both carry Logging attributes; Description and Dn do not.
        /// </summary>
        [Logging("GroupLogin")]
        public string GroupLogin { get; set; }
        public string Description { get; set; }
        public string Dn { get; set; }
        [Logging("SiteUrl")]
        public string SiteUrl { get; set; }
        public string GroupAdministrator { get; set; }
        public SharePointRoleListPDto Roles { get; set; }
        /// <summary>
        /// Organization is referenced by full namespace rather than through a using directive.
        /// </summary>
        public BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.ActiveDirectoryOrganizationPDto Organization { get; set; }
        public SharePointUserListPDto Users { get; set; }
    }
}
