/*
 * Holds address details for a device and for a server, each as a DeviceIp, plus one gateway.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class IpInformationsPDto
    {
        public DeviceIp Device { get; set; }
        public DeviceIp Server { get; set; }
        public string Gateway { get; set; }
    }
}
