/*
 * Mutable request for adding a machine; nothing is validated, so unset strings stay null and
 * HardDiskSize stays 0.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonAddVmPDto
    {
        public string VmIaasReferenceId { get; set; }
        public string VmIaasInstanceTypeRefId { get; set; }
        public int HardDiskSize { get; set; }
        public string KeyPairName { get; set; }
        public string MachineName { get; set; }
        public string OwnerName { get; set; }
    }
}
