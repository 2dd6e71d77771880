/*
 * Holds the data for a site deletion over shared server settings: the site Url, a list of site
 * urls, a name, a realm and a directory-deleted flag.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointSiteDeletePDto : SharePointServerSettingsPDto
    {
        [Logging("Url")]
        public string Url { get; set; }

        public SharePointSiteUrlListPDto Sites { get; set; }
        public string Name { get; set; }
        public string Realm { get; set; }
        public bool IsActiveDirectoryDeleted { get; set; }
    }
}
