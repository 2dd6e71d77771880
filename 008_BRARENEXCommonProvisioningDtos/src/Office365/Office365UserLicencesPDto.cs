/*
 * Describes a license change for one user in one tenant. Two separate lists name the licenses to
 * add and to remove, alongside a usage location. Both lists stay null until set.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365UserLicencesPDto : Office365CspSettingsPDto
    {
        public List<Office365UserLicensePDto> LicensesToAdd { get; set; }
        public List<Office365UserLicensePDto> LicensesToRemove { get; set; }
        [Exchange.Logging("UserMicrosoftId")]
        public string UserId { get; set; }
        [Exchange.Logging("TenantId")]
        public string TenantId { get; set; }
        public string UsageLocation { get; set; }
    }
}
