/*
 * Holds Active Directory admin credentials, the target domain controller, a root OU path and an
 * IncludeDn flag.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ActiveDirectorySettingsPDto : StatusPDto
    {
        [Logging("ADAdmin")]
        public string ADAdmin { get; set; }

        /// <summary>
        /// Newtonsoft.Json skips this property, so the password is left out of JSON written from or
        /// read into this object.
        /// </summary>
        [JsonIgnore]
        public string ADAdminPassword { get; set; }

        [Logging("DomainController")]
        public string DomainController { get; set; }

        public string RootOrganizationalUnitPath { get; set; }

        public bool IncludeDn { get; set; }
    }

}
