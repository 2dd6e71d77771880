/*
 * Describes one site over shared server settings: address, title, template, language, storage
 * limits, owner, web application and users. TemplateName and LCID are aliases marked
 * IgnoreDataMember, so each value is written once, under SiteTemplateId and the inherited Lcid.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointSitePDto : SharePointServerSettingsPDto
    {
        [Logging("Url")]
        public string Url { get; set; }

        [Logging("Title")]
        public string Title { get; set; }
     
        public string Description { get; set; }

        /// <summary>
        /// Starts true, so a site whose sender never sets it reads as SSL enabled; false must be
        /// set explicitly.
        /// </summary>
        public bool IsSslEnabled { get; set; } = true;

        /// <summary>
        /// Also starts true, unlike the other flags here.
        /// </summary>
        public bool CreateAdminSite { get; set; } = true;

        public int LanguageId { get; set; }

        public string SiteTemplateId { get; set; }

        [Logging("SharePoinWebServerIpAddress")]
        public string SharePoinWebServerIpAddress { get; set; }

        [Logging("BindingSiteName")]
        public string BindingSiteName { get; set; }

        public int DatabaseWarningEmailPercentage { get; set; }

        public int DatabaseStorageSize { get; set; }
        
        public int SPDBMaxSize { get; }

        public int SPDBWarningSize { get; }

        public bool UseUniquePermissions { get; set; }

        public SharePointUserPDto SharePointUser { get; set; }

        public SharePointUserListPDto Users { get; set; }

        public string HttpProtocol { get; set; }
        public string OwnerName { get; set; }
        public string OwnerEmail { get; set; }
        public string ContentDatabaseName { get; set; }
        /// <summary>
        /// StorageMaximumLevel and StorageWarningLevel are long, so sizes beyond int range fit,
        /// unlike the int DatabaseStorageSize.
        /// </summary>
        public long StorageMaximumLevel { get; set; }
        public long StorageWarningLevel { get; set; }
        public string StorageMaximumLevelDescription { get; set; }
        public System.Guid WebApplicationID { get; set; }
        [IgnoreDataMember]
        public string TemplateName { get { return SiteTemplateId; } set { SiteTemplateId = value; } }
        /// <summary>
        /// Reads and writes the inherited int Lcid directly; LanguageId is a separate field and is
        /// not kept in step with it.
        /// </summary>
        [IgnoreDataMember]
        public int LCID { get { return Lcid; } set { Lcid = value; } }
    }
}
