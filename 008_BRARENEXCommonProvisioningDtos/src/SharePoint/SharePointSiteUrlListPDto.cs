/*
 * Carries a list of site URLs as plain strings, with inherited status.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointSiteUrlListPDto : StatusPDto
    {
        public IList<string> Sites { get; set; }
    }
}
