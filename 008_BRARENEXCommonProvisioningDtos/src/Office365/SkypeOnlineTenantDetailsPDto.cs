/*
 * Reports Skype Online tenant details; it derives from StatusPDto directly, so unlike the settings
 * DTOs it carries no admin credentials.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineTenantDetailsPDto : StatusPDto
    {
        public string TenantId { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string ExperiencePolicy { get; set; }
        public bool IsMNC { get; set; }
        public string RegistrarPool { get; set; }
    }
}
