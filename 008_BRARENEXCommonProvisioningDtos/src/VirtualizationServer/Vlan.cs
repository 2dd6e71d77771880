/*
 * Wraps a single integer VLAN identifier, VlamId; DeviceIp refers to a Vlan.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class Vlan
    {
        public int VlamId { get; set; }
    }
}
