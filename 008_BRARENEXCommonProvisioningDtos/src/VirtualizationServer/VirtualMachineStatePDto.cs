/*
 * Mirrors VirtualMachineState's codes, except that Paused is 32768 and there is no Pausedv1.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// Enabled state of the VM, Started/Stopped/Paused/etc
    /// </summary>
    public enum VirtualMachineStatePDto
    {
        Deleted = 32775,
        Migrating = 32772,
        Off = 3,
        /// <summary>
        /// Casting by integer maps VirtualMachineState.Pausedv1 here, while its Paused (9) matches
        /// no member.
        /// </summary>
        Paused = 32768,
        Pausing = 32776,
        Reset = 10,
        Suspended = 32769,
        Saving = 32773,
        Saved = 6,
        Snapshotting = 32771,
        Started = 2,
        Starting = 32770,
        Stopping = 32774,
        Unknown = 0,
    }
}
