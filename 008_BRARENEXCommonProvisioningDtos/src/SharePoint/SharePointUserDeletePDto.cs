/*
 * Carries a SharePoint user's name and login, one site URL, a list of site URLs and a flag about
 * Active Directory deletion.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointUserDeletePDto : SharePointServerSettingsPDto
    {
        [Logging("UserName")]
        public string UserName { get; set; }
        public string UserLogin { get; set; }
        [Logging("SiteUrl")]
        public string SiteUrl { get; set; }
        public SharePointSiteUrlListPDto Sites { get; set; }
        public bool IsActiveDirectoryDeleted { get; set; }
    }
}
