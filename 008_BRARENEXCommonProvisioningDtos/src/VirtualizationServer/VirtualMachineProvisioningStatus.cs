/*
 * Provisioning outcome codes 0 to 4, where 0 is Unknown.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public enum VirtualMachineProvisioningStatus
    {
        Unknown = 0,
        OK = 1,
        Warning = 2,
        Error = 3,
        InProgress = 4,
    }
}
