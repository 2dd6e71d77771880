/*
 * Holds a machine's name, its operating system, its processor name and count, and its total
 * memory, with the inherited status fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class ServerInfoPDto : StatusPDto
    {
        public string MachineName { get; set; }
        public string OperatingSystem { get; set; }
        public string ProcessorName { get; set; }
        public int ProcessorCount { get; set; }
        public long TotalMemory { get; set; }
    }
}
