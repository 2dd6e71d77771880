using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// Status result carrying the available site templates.
    /// </summary>
    public class SharePointWebTemplateListPDto : StatusPDto
    {
        public IList<SharePointWebTemplatePDto> SharePointWebTemplates { get; set; }
    }
}
