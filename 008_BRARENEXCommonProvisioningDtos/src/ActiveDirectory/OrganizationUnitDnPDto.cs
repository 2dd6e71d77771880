namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    /// <summary>
    /// Status result that also returns an organizational unit's distinguished name in OUDN.
    /// </summary>
    public class OrganizationUnitDnPDto : StatusPDto
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the oudn.
        /// </summary>
        /// <value>The oudn.</value>
        public string OUDN { get; set; }

        #endregion
    }
}
