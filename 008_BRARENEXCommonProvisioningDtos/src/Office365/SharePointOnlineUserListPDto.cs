/*
 * Holds SharePoint Online users plus the inherited status; Users is a public field.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineUserListPDto : StatusPDto
    {
        public List<SharePointOnlineUserPDto> Users;
    }
}
