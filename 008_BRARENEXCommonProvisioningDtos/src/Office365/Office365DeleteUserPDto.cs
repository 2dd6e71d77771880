/*
 * Carries the identifiers of one user and its tenant for a delete request, together with the
 * inherited settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365DeleteUserPDto : Office365CspSettingsPDto
    {
        [Exchange.Logging("UserMicrosoftId")]
        public string UserId { get; set; }

        [Exchange.Logging("TenantId")]
        public string TenantId { get; set; }
    }
}
