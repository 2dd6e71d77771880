/*
 * Groups a website's name, virtual directory name, physical path and application pool name with
 * the inherited StatusPDto members.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class CommonWebsitePropertiesPDto : StatusPDto
    {
        public string WebsiteName { get; set; }
        public string VirtualDirectoryName { get; set; }
        public string PhysicalPath { get; set; }
        public string ApplicationPoolName { get; set; }
    }
}
