/*
 * Describes a SharePoint Online site: title, Url, owner, locale, template, time zone, type, and
 * storage and resource quotas with warning levels.
 */
using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineSitePDto : SharePointOnlineSettingsPDto
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public string Owner { get; set; }
        public string LocaleId { get; set; }
        public string TemplateId { get; set; }
        public string TimeZoneId { get; set; }
        public int StorageQuota { get; set; }
        public int StorageQuotaWarningLevel { get; set; }
        public int ResourceQuota { get; set; }
        public int ResourceQuotaWarningLevel { get; set; }
        public string SiteType { get; set; }
        /// <summary>
        /// StorageQuotaMB reads and writes StorageQuota unchanged, with no unit conversion, and
        /// IgnoreDataMember keeps the alias out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public int StorageQuotaMB { get { return StorageQuota; } set { StorageQuota = value; } }
        /// <summary>
        /// ResourceQuotaMB here and Template below follow the same pattern, for ResourceQuota and
        /// TemplateId.
        /// </summary>
        [IgnoreDataMember]
        public int ResourceQuotaMB { get { return ResourceQuota; } set { ResourceQuota = value; } }
        [IgnoreDataMember]
        public string Template { get { return TemplateId; } set { TemplateId = value; } }
    }
}
