/*
 * Holds the processor's name and count, and its usage as a whole number, with status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class SystemSummaryPDto : StatusPDto
    {
        public string ProcessorName { get; set; }
        public int ProcessorCount { get; set; }
        public int ProcessorUsage { get; set; }
    }
}
