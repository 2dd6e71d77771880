/*
 * Describes one SharePoint group: its name, login, owner, site, member count, user and role lists,
 * and an Active Directory organization.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointGroupPDto : SharePointServerSettingsPDto
    {
        [Logging("GroupName")]
        public string GroupName { get; set; }
        [Logging("GroupLogin")]
        public string GroupLogin { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// GroupDescription only reads and writes Description, so setting either one changes both;
        /// IgnoreDataMember keeps the alias out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public string GroupDescription { get { return Description; } set { Description = value; } }
        public string FriendlyName { get; set; }
        public string OwnerLogin { get; set; }
        public string OwnerName { get; set; }
        public string OwnerEmail { get; set; }
        public int UserCount { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// AssociatedUsers and the two role lists are plain lists, separate from the Users and
        /// Roles list objects below, and nothing here keeps them in step.
        /// </summary>
        public List<SharePointUserPDto> AssociatedUsers { get; set; }
        public List<SharePointRolePDto> ExistingRoles { get; set; }
        public List<SharePointRolePDto> NewRoles { get; set; }
        public string Dn { get; set; }
        [Logging("SiteUrl")]
        public string SiteUrl { get; set; }
        public string GroupAdministrator { get; set; }
        public SharePointRoleListPDto Roles { get; set; }
        public BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.ActiveDirectoryOrganizationPDto Organization { get; set; }
        public SharePointUserListPDto Users { get; set; }
    }
}
