/*
 * Adds a website id, an Exists flag, authentication and password settings, and system user and
 * domain controller details to the inherited website properties.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class VirtualDirectoryPDto : CommonWebsitePropertiesPDto
    {
        public int WebsiteId { get; set; }
        public bool Exists { get; set; }
        public bool AllowBasicAuthentication { get; set; }
        public bool PasswordProtectedUpdate { get; set; }
        public string SystemUser { get; set; }
        public string SystemUserPass { get; set; }
        public string DomainControllerName { get; set; }
    }
}
