/*
 * Identifies a group by site Url and GroupName and lists the roles to add and to remove.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineUpdateGroupRolesPDto : SharePointOnlineSettingsPDto
    {
        /// <summary>
        /// Neither list is initialized, so both stay null unless set.
        /// </summary>
        public IList<SharePointOnlineRolePDto> SharePointRolesToAdd { get; set; }
        public IList<SharePointOnlineRolePDto> SharePointRolesToRemove { get; set; }
        public string Url { get; set; }
        public string GroupName { get; set; }
    }
}
