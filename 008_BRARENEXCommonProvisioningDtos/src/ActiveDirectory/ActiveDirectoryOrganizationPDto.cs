namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    #region References

    using System.Collections.Generic;
    using Exchange;

    #endregion

    /// <summary>
    /// Organization-level provisioning settings, extended by the user and object DTOs so they
    /// inherit the directory settings and organization context. OrganizationName and DomainName
    /// carry the Logging attribute, so they are the fields chosen for logging. OrganizationSuffix
    /// holds one value and OrganizationSuffixes a list. The list has no initializer and stays null
    /// until a caller assigns it, so readers must handle null.
    /// </summary>
    public class ActiveDirectoryOrganizationPDto : ActiveDirectorySettingsPDto
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the organization name.
        /// </summary>
        [Logging("OrganizationName")]
        public string OrganizationName { get; set; }

        /// <summary>
        ///     Gets or sets the name of the ca server.
        /// </summary>
        public string CAServer { get; set; }

        /// <summary>
        ///     Gets or sets the search criteria.
        /// </summary>
        public string SearchCriteria { get; set; }

        /// <summary>
        ///     Gets or sets the search criteria value.
        /// </summary>
        public string SearchCriteriaValue { get; set; }

        /// <summary>
        ///     Gets or sets the name of the domain.
        /// </summary>
        [Logging("DomainName")]
        public string DomainName { get; set; }

        /// <summary>
        ///     Gets or sets the root ou.
        /// </summary>
        public string RootOU { get; set; }

        /// <summary>
        ///     Gets or sets the organization ou dn.
        /// </summary>
        public string OrganizationOuDn { get; set; }

        /// <summary>
        ///     Gets or sets the organization suffix.
        /// </summary>
        public string OrganizationSuffix { get; set; }

        /// <summary>
        /// Is sub ou
        /// </summary>
        public bool IsSubOu { get; set; }

        /// <summary>
        ///     Gets or sets the organization suffixes.
        /// </summary>
        public IList<string> OrganizationSuffixes { get; set; }

        #endregion
    }
}
