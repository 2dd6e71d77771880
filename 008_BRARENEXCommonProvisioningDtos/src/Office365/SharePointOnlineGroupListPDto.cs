using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{

    public class SharePointOnlineGroupListPDto : StatusPDto
    {
        /// <summary>
        /// Public field that starts as an empty list.
        /// </summary>
        public IList<SharePointOnlineGroupPDto> Groups = new List<SharePointOnlineGroupPDto>(); 
    }
}
