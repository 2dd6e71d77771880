/*
 * Mutable request carrying an instance id, an instance type and a key string, all starting null.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonEditVmPDto
    {
        public string InstanceId { get; set; }
        public string InstanceType { get; set; }
        public string PrivateKey { get; set; }
    }
}
