/*
 * Mutable request naming an instance, a machine and an owner, plus a snapshot id, name and
 * description; every property is a string that starts null.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonSnapshotPDto
    {
        public string InstanceId { get; set; }
        public string MachineName { get; set; }
        public string OwnerName { get; set; }
        public string SnapshotId { get; set; }
        public string SnapshotName { get; set; }
        public string SnapshotDescription { get; set; }
    }
}
