using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// Status result carrying the web applications found; the list may be null when nothing was
    /// set.
    /// </summary>
    public class SharePointWebApplicationListPDto : StatusPDto
    {
        public IList<SharePointWebApplicationPDto> SharePointWebApplications { get; set; }
    }
}
