/*
 * Describes one disk (its name, drive format, total size and free space) with the inherited
 * status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class DiskPDto : StatusPDto
    {
        public string Name { get; set; }
        public string DriveFormat { get; set; }
        public long TotalSize { get; set; }
        public long FreeSpace { get; set; }
    }
}
