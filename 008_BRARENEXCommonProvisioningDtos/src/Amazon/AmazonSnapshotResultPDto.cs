/*
 * Extends StatusPDto with a snapshot id string, which stays null until set.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonSnapshotResultPDto : StatusPDto
    {
        public string SnapshotId { get; set; }
    }
}
