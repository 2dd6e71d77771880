/*
 * Carries the TenantId of the organization to delete, together with the settings inherited from
 * Office365CspSettingsPDto.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
   public class Office365DeleteOrganizationPDto: Office365CspSettingsPDto
    {
        [Logging("TenantId")]
        public string TenantId { get; set; }
    }
}
