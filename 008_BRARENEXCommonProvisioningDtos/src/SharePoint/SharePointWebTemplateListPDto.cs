/*
 * A list of web templates with a status; WebTemplates aliases SharePointWebTemplates and is marked
 * IgnoreDataMember, so the list is written once.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointWebTemplateListPDto : StatusPDto
    {
        public IList<SharePointWebTemplatePDto> SharePointWebTemplates { get; set; }
        [IgnoreDataMember]
        public IList<SharePointWebTemplatePDto> WebTemplates { get { return SharePointWebTemplates; } set { SharePointWebTemplates = value; } }
    }
}
