using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineSiteListPDto : StatusPDto
    {
        /// <summary>
        /// Public field, not a property; stays null unless assigned.
        /// </summary>
        public IList<SharePointOnlineSiteDetails> Sites;
    }
}
