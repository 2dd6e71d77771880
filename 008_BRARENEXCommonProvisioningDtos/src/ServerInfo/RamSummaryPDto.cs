
/*
 * Holds a snapshot of server memory figures, such as physical, kernel, commit and virtual memory
 * plus handle, process and thread counts, along with the fields from StatusPDto. Every member is a
 * plain auto-property, with no units or consistency checks here.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class RamSummaryPDto : StatusPDto
    {
        public int RamUsage { get; set; }
        public int PhysicalTotal { get; set; }
        /// <summary>
        /// Speed and RamType are strings, unlike the numeric counters around them.
        /// </summary>
        public string Speed { get; set; }
        public string RamType { get; set; }
        public int PhysicalAvailable { get; set; }
        public int PhysicalUsed { get; set; }
        public int SystemCache { get; set; }
        public int KernelTotal { get; set; }
        public int KernelPaged { get; set; }
        public int KernelNonPaged { get; set; }
        public int CommitTotal { get; set; }
        public int CommitLimit { get; set; }
        public int CommitPeak { get; set; }
        public int PageSize { get; set; }
        public int HandlesCount { get; set; }
        public int ProcessCount { get; set; }
        public int ThreadCount { get; set; }
        public int TotalVirtualMemory { get; set; }
        public int UsedVirtualMemory { get; set; }
        public int FreeVirtualMemory { get; set; }
        /// <summary>
        /// Stored as its own int, not computed from the used and total virtual memory fields, so it
        /// can differ from them.
        /// </summary>
        public int PercentVirtualMemoryUsed { get; set; }
    }

}
