/*
 * Like ServerInfoPDto but without the processor name, and it adds the machine's disks as a
 * DiskListPDto, which starts null.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class SystemPDto : StatusPDto
    {
        public string MachineName { get; set; }
        public string OperatingSystem { get; set; }
        public int ProcessorCount { get; set; }
        public long TotalMemory { get; set; }
        public DiskListPDto Disks { get; set; }
    }
}
