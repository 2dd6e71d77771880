/*
 * Carries an application pool's name plus its CPU and memory usage, on top of StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ApplicationPoolProcessInfoPDto : StatusPDto
    {
        public string ApplicationPoolName { get; set; }
        public int AppPoolCPUUsage { get; set; }
        public decimal AppPoolMemoryUsage { get; set; }
    }
}
