/*
 * Reports a site's storage use and limits, its bandwidth and its hit count, and derives a ratio
 * from the last two.
 */
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointSiteDetailPDto : StatusPDto
    {
        public int DatabaseStorageUsage { get; set; }
        public int StorageMaximumLevel { get; set; }
        public int StorageWarningLevel { get; set; }
        public decimal Bandwidth { get; set; }
        public int Hits { get; set; }
        /// <summary>
        /// Divides Hits by Bandwidth as a decimal, so 50 hits over a bandwidth of 200 gives 0.25; a
        /// zero Bandwidth returns 0 instead of throwing DivideByZeroException.
        /// </summary>
        public decimal UsagePercentage { get { return Bandwidth == 0 ? 0 : Hits / Bandwidth; } }
    }
}
