/*
 * Carries a list of SharePoint roles with inherited status; Roles reads and writes SharePointRoles
 * and is left out of data-contract serialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointRoleListPDto : StatusPDto
    {
        public IList<SharePointRolePDto> SharePointRoles { get; set; }
        [IgnoreDataMember]
        public IList<SharePointRolePDto> Roles { get { return SharePointRoles; } set { SharePointRoles = value; } }
    }
}
