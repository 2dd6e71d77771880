/*
 * Mutable request naming an instance, a machine and an owner, plus an int disk size that defaults
 * to 0.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonExpandHardDrivePDto
    {
        public string InstanceId { get; set; }
        public string MachineName { get; set; }
        public string OwnerName { get; set; }
        public int HardDiskSize { get; set; }
    }
}
