namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// Enabled state of the VM, Started/Stopped/Paused/etc
    /// </summary>
    public enum VirtualMachineStateForVMWare
    {
        /// <summary>
        /// Off is 0 here but 3 in VirtualMachineState, so casting between the two by integer
        /// changes the meaning.
        /// </summary>
        Off = 0,
        Paused = 2,
        Running = 1,
    }
}
