/*
 * Integer codes 2 to 5 for requested job state changes.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public enum ConcreteJobRequestedState : int
    {
        Kill = 5,
        Start = 2,
        Suspend = 3,
        Terminate = 4,
    }
}
