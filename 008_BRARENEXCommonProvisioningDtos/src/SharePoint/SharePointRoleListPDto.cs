using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// Roles returned together with a status from StatusPDto.
    /// </summary>
    public class SharePointRoleListPDto : StatusPDto
    {
        public IList<SharePointRolePDto> SharePointRoles { get; set; }
    }
}
