/*
 * Holds one application pool's settings as plain get/set properties on top of StatusPDto, with no
 * logic of its own. Every setting except the pool name and identity has a matching bool named with
 * an Update suffix, so the values and those flags travel together.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ApplicationPoolPDto : StatusPDto
    {
        public short ApplicationPoolIdentity { get; set; }
        public string ApplicationPoolName { get; set; }
        public bool ManagedRuntimeVersionUpdate { get; set; }
        public string ManagedRuntimeVersion { get; set; }
        public bool ManagedPipeLineModeUpdate { get; set; }
        public string ManagedPipeLineMode { get; set; }
        public long MaxVirtualMemory { get; set; }
        public long MaxUsedMemory { get; set; }
        public long MaxCpuUsage { get; set; }
        public int CpuUsageRefreshTime { get; set; }
        /// <summary>
        /// This is a short, like ApplicationPoolIdentity. Nothing in this type maps its numbers to
        /// actions.
        /// </summary>
        public short CpuUsageExceedAction { get; set; }
        public bool CpuUsageRefreshTimeUpdate { get; set; }
        public bool MaxVirtualMemoryUpdate { get; set; }
        public bool MaxUsedMemoryUpdate { get; set; }
        public bool MaxCpuUsageUpdate { get; set; }
        public bool CpuUsageExceedActionUpdate { get; set; }

    }
}
