namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// Requested State of a VM
    /// </summary>
    public enum VirtualMachineRequestedState
    {
        /// <summary>
        /// PauseV1 (32768) and Pause (9) are separate values for pausing.
        /// </summary>
        PauseV1 = 32768,
        Pause = 9,
        Reboot = 5,
        Reset = 11,
        Resume = 6,
        Save = 32769,
        ShutDown = 4,
        Start = 2,
        TurnOff = 3,
    }
}
