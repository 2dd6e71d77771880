/*
 * Adds a website name, a virtual directory name and root path, and CPU and memory usage figures to
 * the inherited pool settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ApplicationPoolWithVDPDto : ApplicationPoolPDto
    {
        public string WebsiteName { get; set; }
        public string VirtualDirectoryName { get; set; }
        public string VirDirectoryRootPath { get; set; }
        public int AppPoolCPUUsage { get; set; }
        public decimal AppPoolMemoryUsage { get; set; }

    }
}
