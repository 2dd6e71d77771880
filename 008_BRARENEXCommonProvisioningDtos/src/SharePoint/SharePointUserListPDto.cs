/*
 * A list of users with a status; SPUsers is an alias over SharePointUsers, marked IgnoreDataMember
 * so the list is written once.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointUserListPDto : StatusPDto
    {
        public IList<SharePointUserPDto> SharePointUsers { get; set; }
        [IgnoreDataMember]
        public IList<SharePointUserPDto> SPUsers { get { return SharePointUsers; } set { SharePointUsers = value; } }
    }
}
