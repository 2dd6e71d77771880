/*
 * A list of web applications with a status; WebApplications aliases SharePointWebApplications and
 * is marked IgnoreDataMember, so the list is written once.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointWebApplicationListPDto : StatusPDto
    {
        public IList<SharePointWebApplicationPDto> SharePointWebApplications { get; set; }
        [IgnoreDataMember]
        public IList<SharePointWebApplicationPDto> WebApplications { get { return SharePointWebApplications; } set { SharePointWebApplications = value; } }
    }
}
