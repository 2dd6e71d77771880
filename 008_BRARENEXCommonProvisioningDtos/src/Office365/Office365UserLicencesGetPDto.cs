/*
 * Pairs a user id and a tenant id with a license list. The list is null until assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365UserLicencesGetPDto : Office365CspSettingsPDto
    {
        public List<Office365UserLicensePDto> Licenses { get; set; }

        public string UserId { get; set; }
        public string TenantId { get; set; }
    }
}
