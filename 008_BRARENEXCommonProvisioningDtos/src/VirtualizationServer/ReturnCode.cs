/*
 * Integer result codes: OK is 0, Unknown is 128, JobStarted is 4096, and the other named outcomes
 * lie between 32768 and 32778.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public enum ReturnCode : int
    {
        AccessDenied = 32769,
        Failed = 32768,
        IncorrectDataType = 32776,
        InvalidParameter = 32773,
        InvalidStateForThisOperation = 32775,
        JobStarted = 4096,
        NotSupported = 32770,
        OK = 0,
        OutOfMemory = 32778,
        SystemIsInUse = 32774,
        SystemIsNotAvailable = 32777,
        Timeout = 32772,
        Unknown = 128,
    }
}
