/*
 * Reports a site's usage, bandwidth, hits, visits and discussion storage, with inherited status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointUsage : StatusPDto
    {
        public int Usage { get; set; }
        public decimal Bandwidth { get; set; }
        public int Hits { get; set; }
        public int Visits { get; set; }
        public int DiscussionStorage { get; set; }
    }
}
