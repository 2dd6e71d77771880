namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// Role of the value within the valuemap
    /// </summary>
    public enum ValueRole
    {
        /// <summary>
        /// Default is 0, so an unset ValueRole reads as Default.
        /// </summary>
        Default = 0,
        Increment = 3,
        Maximum = 2,
        Minimum = 1,
    }
}
