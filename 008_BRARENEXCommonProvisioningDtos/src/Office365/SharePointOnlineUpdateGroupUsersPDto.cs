/*
 * Identifies a group by site Url and GroupName, along with its GroupOwner, and lists the users to
 * add and to remove.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{

    public class SharePointOnlineUpdateGroupUsersPDto : SharePointOnlineSettingsPDto
    {
        /// <summary>
        /// Both lists start as null, not as empty lists.
        /// </summary>
        public IList<SharePointOnlineUserPDto> UsersToAdd { get; set; }
        public IList<SharePointOnlineUserPDto> UsersToRemove { get; set; }
        public string Url { get; set; }
        public string GroupName { get; set; }
        public string GroupOwner { get; set; }        
    }
}
