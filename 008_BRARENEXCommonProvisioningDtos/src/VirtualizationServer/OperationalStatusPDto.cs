namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// The current status of the element or service
    /// </summary>
    public enum OperationalStatusPDto
    {
        /// <summary>
        /// The numbers match OperationalStatus one for one, so an integer cast between the two
        /// keeps each meaning.
        /// </summary>
        Error = 6,
        LostCommunication = 13,
        NoContact = 12,
        None = 0,
        OK = 2,
    }
}
