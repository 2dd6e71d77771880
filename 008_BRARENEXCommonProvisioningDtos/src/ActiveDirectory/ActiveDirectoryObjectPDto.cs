namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    #region References

    using Constants.ActiveDirectory;
    using Exchange;
    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Generic directory object request, for example a user or a group, chosen by ObjectType.
    /// GroupType sits beside it. As with the user DTO, Password has JsonIgnore, so it never appears
    /// in JSON output and comes back null after a JSON round trip. DisplayName and Login are marked
    /// for logging. ObjectType and GroupType are value types and default to their zero members when
    /// left unset. RequirePasswordOnNextLogon defaults to false when unset. ObjectDn,
    /// UserDistinguishedName and OrgOuPath are independent strings, and this type does not derive
    /// one from another. The inherited OrganizationOuDn also stands apart from OrgOuPath.
    /// </summary>
    public class ActiveDirectoryObjectPDto : ActiveDirectoryOrganizationPDto
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public AdObjectType ObjectType { get; set; }

        /// <summary>
        ///     Gets or sets the type of the group.
        /// </summary>
        /// <value>The type of the group.</value>
        public AdGroupType GroupType { get; set; }

        /// <summary>
        ///     Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        [Logging("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        ///     Gets or sets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        public string ObjectName { get; set; }

        /// <summary>
        ///     Gets or sets the login.
        /// </summary>
        /// <value>The login.</value>
        [Logging("Login")]
        public string Login { get; set; }

        /// <summary>
        ///     Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [JsonIgnore]
        public string Password { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [require password on next logon].
        /// </summary>
        /// <value><c>true</c> if [require password on next logon]; otherwise, <c>false</c>.</value>
        public bool RequirePasswordOnNextLogon { get; set; }

        /// <summary>
        ///     Gets or sets the object dn.
        /// </summary>
        /// <value>The object dn.</value>
        public string ObjectDn { get; set; }

        /// <summary>
        ///     Gets or sets the user distinguished name.
        /// </summary>
        /// <value>The user distinguished name.</value>
        public string UserDistinguishedName { get; set; }

        /// <summary>
        ///     Gets or sets the user principal name.
        /// </summary>
        /// <value>The user principal name.</value>
        public string UserPrincipalName { get; set; }

        /// <summary>
        ///     Gets or sets the managed by.
        /// </summary>
        /// <value>The managed by.</value>
        public string ManagedBy { get; set; }

        /// <summary>
        /// Gets or sets the organization ou path.
        /// </summary>
        /// <value>The organization ou path.</value>
        public string OrgOuPath { get; set; }

        #endregion
    }
}
