using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// Carries the settings from SharePointOnlineSettingsPDto plus the user to add, group and
    /// target site.
    /// </summary>
    public class SharePointOnlineUserPDto : SharePointOnlineSettingsPDto
    {
        public string UserName { get; set; }
        [IgnoreDataMember]
        public string LoginName { get { return UserName; } set { UserName = value; } }
        public string GroupName { get; set; }
        /// <summary>
        /// The URL of the SharePoint Online Site this User should be added to
        /// </summary>
        public string SiteUrl { get; set; }
        [IgnoreDataMember]
        public string Url { get { return SiteUrl; } set { SiteUrl = value; } }

        public string DisplayName { get; set; }
    }
}
