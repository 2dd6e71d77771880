namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// Tenant-wide quota totals returned with the status fields inherited from StatusPDto.
    /// </summary>
    public class SharePointOnlineTenantDetailsPDto : StatusPDto
    {
        public string Title { get; set; }
        public int StorageQuota { get; set; }
        public int StorageQuotaAllocated { get; set; }
        public int ResourceQuota { get; set; }
        public int ResourceQuotaAllocated { get; set; }
        public int OneDriveStorageQuota { get; set; }
    }
}
