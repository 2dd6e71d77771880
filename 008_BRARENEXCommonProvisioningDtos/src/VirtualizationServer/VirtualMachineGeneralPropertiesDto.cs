/*
 * Plain carrier for CPU, memory and boot options, extending StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineGeneralPropertiesDto : StatusPDto
    {
        public int CpuCores { get; set; }
        public int RamMB { get; set; }
        public bool BootFromCD { get; set; }
        public bool NumLockEnabled { get; set; }


        /// <summary>
        /// Dynamic ram configuration
        /// </summary>
        public bool IsDynamicMemoryEnabled { get; set; }
        /// <summary>
        /// Nothing here ties StartUpRam or MinimumRam to RamMB or IsDynamicMemoryEnabled, so
        /// keeping them consistent is up to the code that fills them.
        /// </summary>
        public int StartUpRam { get; set; }
        public int MinimumRam { get; set; }
    }
}
