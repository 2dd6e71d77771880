/*
 * Carries a list of UPN suffixes and an organizational unit path on top of the shared Active
 * Directory settings base.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ADOrganizationUpnSuffixesPDto : ActiveDirectorySettingsPDto
    {
        public ADOrganizationUpnSuffixesPDto()
        {
            
        }
        /// <summary>
        /// The empty constructor leaves this null until a caller assigns it.
        /// </summary>
        public IList<string> UpnSuffixes { get; set; }
        public string OrganizationalUnitPath { get; set; }
    }
}
