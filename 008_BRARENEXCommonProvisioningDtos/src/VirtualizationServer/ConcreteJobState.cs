/*
 * Job states as integer codes 2 to 10, listed by name rather than by value.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public enum ConcreteJobState : int
    {
        Completed = 7,
        Exception = 10,
        Killed = 9,
        New = 2,
        Running = 4,
        ShuttingDown = 6,
        Starting = 3,
        Suspended = 5,
        Terminated = 8,
    }
}
