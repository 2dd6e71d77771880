/*
 * Describes one user on a site over shared server settings: names, login, directory Dn, password,
 * site url and roles. Roles come as a role list plus three string arrays. The two nullable flags
 * let null mean "not given", apart from false. Json wraps the object in a new PSObject on each
 * read and is kept out of serialization.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointUserPDto : SharePointServerSettingsPDto
    {
        [Logging("DisplayName")]
        public string DisplayName { get; set; }

        [Logging("UserName")]
        public string UserName { get; set; }
        
        [Logging("Email")]
        public string Email { get; set; }

        [Logging("UserLogin")]
        public string UserLogin { get; set; }

        public string Dn { get; set; }

        public string Password { get; set; }

        public string SiteUrl { get; set; }

        public SharePointRoleListPDto Roles { get; set; }
        public string[] ExistingRoles { get; set; }
        public string[] NewRoles { get; set; }
        public string[] RolesToDelete { get; set; }
        public bool? IsEmailEnabled { get; set; }
        public bool? LookupEnabled { get; set; }

        /// <summary>
        /// The user's properties by name, as the farm shell's property bag reads them.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public System.Management.Automation.PSObject Json { get { return new System.Management.Automation.PSObject(this); } }
    }
}
