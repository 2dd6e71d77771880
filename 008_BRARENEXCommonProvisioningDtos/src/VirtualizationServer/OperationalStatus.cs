namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// The current status of the element or service
    /// </summary>
    public enum OperationalStatus
    {
        Error = 6,
        LostCommunication = 13,
        NoContact = 12,
        /// <summary>
        /// None is 0 and so is the default value. Numbers not listed here still cast, but have no
        /// name.
        /// </summary>
        None = 0,
        OK = 2,
    }
}
