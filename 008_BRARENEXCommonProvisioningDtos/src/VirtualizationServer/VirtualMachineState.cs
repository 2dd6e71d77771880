/*
 * VM enabled states as integer codes: low values up to 10, plus a block from 32768 to 32776.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// Enabled state of the VM, Started/Stopped/Paused/etc
    /// </summary>
    public enum VirtualMachineState
    {
        Deleted = 32775,
        Migrating = 32772,
        Off = 3,
        Paused = 9,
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
        /// <summary>
        /// Pausedv1 (32768) and Paused (9) are separate values.
        /// </summary>
        Pausedv1 = 32768,
    }
}
