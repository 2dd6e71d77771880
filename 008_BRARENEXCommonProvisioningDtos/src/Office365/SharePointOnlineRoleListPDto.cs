/*
 * Returns a list of SharePoint Online roles together with the StatusPDto status fields.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineRoleListPDto : StatusPDto
    {
        public IList<SharePointOnlineRolePDto> SharePointRoles { get; set; }
    }
}
