/*
 * Holds an IP address with its mask, a MAC address and a VLAN; it has no status fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class DeviceIp
    {
        public string Ip { get; set; }
        public string Mask { get; set; }
        public string MacAddress { get; set; }
        public Vlan Vlan { get; set; }
    }
}
