/*
 * Holds a quota's maximum and warning storage levels with inherited status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointQuota : StatusPDto
    {
        public int StorageMaximumLevel { get; set; }
        public int StorageWarningLevel { get; set; }
    }
}
