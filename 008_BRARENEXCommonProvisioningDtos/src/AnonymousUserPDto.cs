/*
 * Bundles a user name and password with the site, domain controller, OU, virtual directory,
 * website and web server config file they belong to, plus the inherited StatusPDto fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class AnonymousUserPDto : StatusPDto
    {
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string SiteName { get; set; }
        public string DcName { get; set; }
        public string OuName { get; set; }
        public string VirtualDirectoryName { get; set; }
        public string WebsiteName { get; set; }
        public string WebserverConfigFile { get; set; }
    }
}
