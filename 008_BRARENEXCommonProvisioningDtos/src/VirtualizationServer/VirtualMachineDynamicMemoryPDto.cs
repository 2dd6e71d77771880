/*
 * Holds a dynamic memory flag and startup and minimum memory amounts as plain properties.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineDynamicMemoryPDto
    {
        public bool IsDynamicMemoryEnabled { get; set; }

        public int StartUpRam { get; set; }

        public int MinimumRam { get; set; }

    }
}
