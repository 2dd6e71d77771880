using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineSiteListPDto : StatusPDto
    {
        /// <summary>
        /// Public field, not a property; starts as an empty list.
        /// </summary>
        public IList<SharePointOnlineSiteDetails> Sites = new List<SharePointOnlineSiteDetails>();
    }
}
