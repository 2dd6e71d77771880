namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    #region References

    using Exchange;

    #endregion

    /// <summary>
    /// Directory settings plus organization and service names, both marked for logging.
    /// </summary>
    public class ExistingUsersPDto : ActiveDirectorySettingsPDto
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the organization name.
        /// </summary>
        /// <value>The organization name.</value>
        [Logging("OrganizationName")]
        public string OrganizationName { get; set; }

        /// <summary>
        ///     Gets or sets the name of the service.
        /// </summary>
        /// <value>The name of the service.</value>
        [Logging("ServiceName")]
        public string ServiceName { get; set; }

        /// <summary>
        /// Get-only auto-property with no setter, so only a constructor of this class can assign
        /// it.
        /// </summary>
        public string OrganizationOuDn { get; }

        #endregion
    }
}
