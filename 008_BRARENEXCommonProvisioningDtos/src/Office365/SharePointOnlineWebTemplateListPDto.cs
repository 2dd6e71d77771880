/*
 * Carries SharePoint Online web templates alongside the inherited status fields.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineWebTemplateListPDto : StatusPDto
    {
        /// <summary>
        /// Starts as an empty list, so it is non-null unless a caller assigns null.
        /// </summary>
        public IList<SharePointOnlineWebTemplatePDto> SharePointWebTemplates { get; set; } = new List<SharePointOnlineWebTemplatePDto>();
    }
}
