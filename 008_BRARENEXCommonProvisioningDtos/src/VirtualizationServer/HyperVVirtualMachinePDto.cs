/*
 * Declares an empty subclass of VirtualMachinePDto that carries only the members it inherits.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class HyperVVirtualMachinePDto : VirtualMachinePDto
    {

    }
}
