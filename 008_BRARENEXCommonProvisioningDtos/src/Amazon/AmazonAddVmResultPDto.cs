/*
 * Extends StatusPDto with two string results, both null until a caller sets them.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonAddVmResultPDto : StatusPDto
    {
        public string InstanceId { get; set; }
        public string ElasticIp { get; set; }
    }
}
