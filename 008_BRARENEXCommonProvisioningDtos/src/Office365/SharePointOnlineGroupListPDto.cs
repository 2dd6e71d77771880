using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{

    public class SharePointOnlineGroupListPDto : StatusPDto
    {
        /// <summary>
        /// Public field that stays null when no groups are assigned.
        /// </summary>
        public IList<SharePointOnlineGroupPDto> Groups; 
    }
}
