/*
 * Describes one SharePoint Online group with its site Url, roles and users, on top of the
 * inherited settings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineGroupPDto : SharePointOnlineSettingsPDto
    {
        public IList<SharePointOnlineRolePDto> SharePointRoles { get; set; }
        public IList<SharePointOnlineUserPDto> Users { get; set; }
        public string Url { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Name only reads and writes GroupName, and IgnoreDataMember keeps this alias out of
        /// serialized data so the value appears once.
        /// </summary>
        [IgnoreDataMember]
        public string Name { get { return GroupName; } set { GroupName = value; } }
        public string RoleName { get; set; }
        public string DisplayName { get; set; }
        public string LoginName { get; set; }   
    }
}
