namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// Outcome of a Hyper-V operation as the virtualization worker reports it.
    /// </summary>
    public static class HyperVStates
    {
        public enum ReturnCode
        {
            Success,
            Failure
        }
    }
}
