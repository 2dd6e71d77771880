/*
 * Snapshot of a machine's settings, held mostly in public fields; only State is a property.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineSettingsPDto
    {
        public string Name;
        public string ID;
        public VirtualMachineStatePDto State { get; set; }
        public int RamSize;
        public int CpuCores;
        public string VHDPath;
        public int VHDSize;
        public long UpTime;

    }
}
