namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    #region References

    using Constants.ActiveDirectory;
    using Exchange;
    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// User provisioning request built on the organization settings. Password has JsonIgnore, so
    /// Newtonsoft.Json leaves it out of serialized output and does not fill it on deserialization.
    /// Any hop that passes this object as JSON arrives with Password null and must supply it
    /// another way. DisplayName and UserName are the fields marked for logging. UserDn and
    /// UserDistinguishedName are separate properties, and nothing here keeps them in sync.
    /// </summary>
    public class ActiveDirectoryUserPDto : ActiveDirectoryOrganizationPDto
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        [Logging("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        ///     Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [Logging("UserName")]
        public string UserName { get; set; }

        /// <summary>
        ///     Gets or sets the user login.
        /// </summary>
        /// <value>The user login.</value>
        public string UserLogin { get; set; }

        /// <summary>
        ///     Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [JsonIgnore]
        public string Password { get; set; }

        /// <summary>
        ///     Gets or sets the user dn.
        /// </summary>
        /// <value>The user dn.</value>
        public string UserDn { get; set; }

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
        ///     Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public AdObjectType ObjectType { get; set; }

        /// <summary>
        ///     Values read from a directory entry when users are listed.
        /// </summary>
        public string MacLoginName { get; set; }
        public string MacLoginEmailAddress { get; set; }
        public string AdObjectIdentity { get; set; }
        public string ExcchangeMailboxName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ObjectCanonicalName { get; set; }
        public string InternetEmailAddress { get; set; }
        public string ProxyAddress { get; set; }
        public bool AccountDisabled { get; set; }
        public int UserAccountControlValue { get; set; }

        #endregion

        /// <summary>
        ///     Fills the login properties from the values read from the directory entry.
        /// </summary>
        public void UpdateProperties()
        {
            UserName = MacLoginName;
            UserLogin = MacLoginName;
            UserPrincipalName = MacLoginEmailAddress;
        }
    }
}
