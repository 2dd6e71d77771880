/*
 * Holds a virtual machine's name, integer version and server type string, plus the full
 * VirtualMachinePDto and VirtualizationServerPDto objects. No logic; strings and objects start
 * null, version starts zero.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VmMeteringPDto
    {
        public string VirtualMachineName
        {
            get;
            set;
        }

        public int VirtualMachineVersion
        {
            get;
            set;
        }

        public string VirtulizationServerType
        {
            get;
            set;
        }

        public VirtualMachinePDto VirtualMachine
        {
            get;
            set;
        }

        public VirtualizationServerPDto VirtualizationServer
        {
            get;
            set;
        }
    }
}
