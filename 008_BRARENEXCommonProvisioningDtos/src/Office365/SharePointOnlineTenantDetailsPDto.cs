/*
 * Holds tenant-wide SharePoint Online settings on top of StatusPDto: storage and resource quotas
 * with their allocations, OneDrive quota, session and retention periods, and site-creation
 * notification settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineTenantDetailsPDto : StatusPDto
    {
        public string Title { get; set; }
        public int StorageQuota { get; set; }
        public int StorageQuotaAllocated { get; set; }
        public int ResourceQuota { get; set; }
        public int ResourceQuotaAllocated { get; set; }
        public int OneDriveStorageQuota { get; set; }
        public int IdleSessionSignOut { get; set; }
        public int OrphanedPersonalSitesRetentionPeriod { get; set; }
        public string SiteCreationEmailAlternateAddresses { get; set; }
        public int SiteCreationWarningNotificationDays { get; set; }
        /// <summary>
        /// Like the other int fields, these thresholds get no range checks or unit conversion here.
        /// </summary>
        public int SiteCreationWarningNotificationMaximumTenantStorageMB { get; set; }
        public int SiteCreationDeniedNotificationMaximumTenantStorageMB { get; set; }
        public int SiteCreationCriticalNotificationMaximumTenantStorageMB { get; set; }
    }
}
