namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    /// <summary>
    ///     Class ActiveDirectoryStatusPDto
    /// </summary>
    public class ActiveDirectoryStatusPDto : StatusPDto
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the distingushed name.
        /// </summary>
        public string DistingushedName { get; set; }

        /// <summary>
        ///     Gets or sets the unique identifier.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        ///     Gets or sets the upn.
        /// </summary>
        public string UPN { get; set; }

        /// <summary>
        ///     Gets or sets the name of the login.
        /// </summary>
        public string LoginName { get; set; }

        #endregion
    }
}
