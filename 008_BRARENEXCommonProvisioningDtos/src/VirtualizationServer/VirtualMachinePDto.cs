/*
 * Holds the full description of one virtual machine as a plain data object inheriting from
 * StatusPDto: its host server, hardware sizes, disks, networks, guest OS, job tracking and live
 * metrics. The class has no logic of its own. Its only behaviour is three alias properties near
 * the end that read and write other properties, so each pair always shares one stored value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachinePDto : StatusPDto
    {
        public VirtualMachineDynamicMemoryPDto DynamicMemory { get; set; }

        public int ServerId { get; set; }

        public string ServerIp { get; set; }

        public VirtualizationServerPDto VirtualizationServer { get; set; }

        public bool ExtendHd { get; set; }

        public string ComputerName { get; set; }

        public string AdminPassword { get; set; }

        public string VirtualMachinesRootPath { get; set; }

        public string ID { get; set; }

        public string SnapshotId { get; set; }

        public string Name { get; set; }

        public string Location { get; set; }

        public int RamSize { get; set; }

        public short RamType { get; set; }

        public int CpuCores { get; set; }

        public VirtualMachineGuestOS GuestOSInfo { get; set; }

        public string SourceVHDPath { get; set; }

        public string VHDPath { get; set; }

        public short VHDType { get; set; }

        public int VHDSize { get; set; }

        public bool IsVHDPrimary { get; set; }

        public bool IsDVDDriveInstalled { get; set; }

        public bool IsDVDPrimary { get; set; }

        public bool BootFromCD { get; set; }

        public bool NumLockEnabled { get; set; }

        public long UpTime { get; set; }

        public VirtualNetworkPDto PublicNetwork { get; set; }

        public VirtualNetworkPDto PrivateNetwork { get; set; }

        public VirtualNetworkPDto ManagementNetwork { get; set; }

        public int PublicVLanId { get; set; }

        public int PrivateVLanId { get; set; }

        public string LastJobID { get; set; }

        /// <summary>
        /// Typed as object, so it can carry a result value of any type, and whoever fills it
        /// decides that type.
        /// </summary>
        public object LastJobResult { get; set; }

        public string JobName { get; set; }

        public int Version { get; set; }

        public bool WaitForJobToFinish { get; set; }

        public bool DeleteVmSubTree { get; set; }

        /// <summary>
        /// Unlike the members around it, this is a public field rather than an auto-property, and
        /// it has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<VMIPAddressPDto> IpAddresses;

        public OperationalStatusPDto Heartbeat { get; set; }

        public VirtualMachineStatePDto State { get; set; }

        public int CpuUsage { get; set; }

        public System.DateTime CreatedDate { get; set; }

        public int RamUsage { get; set; }

        public int Generation { get; set; }

        public LogicalDisk[] HddLogicalDisks { get; set; }

        public string PublicNetworkName { get; set; }

        public string PrivateNetworkName { get; set; }

        public string DiskType { get; set; }

        public bool GetOnlyGuid { get; set; }
        public string SapId { get; set; }
        public string OsVersion { get; set; }
        public string OsVhdVersion { get; set; }
        public decimal OsDriveSize { get; set; }
        public decimal OsWimSize { get; set; }
        public decimal OsWimFeatureSize { get; set; }
        public decimal OsVhdSize { get; set; }
        public decimal OsMinVhdSize { get; set; }
        public int DataDiskSizeGB { get; set; }
        public IpInformationsPDto IpInformations { get; set; }
        public List<string> JobIds { get; set; }
        public ActionStatus VmActionState { get; set; }
        public VirtualMachineSnapshot VmSnapshot { get; set; }
        /// <summary>
        /// Alias for VirtualizationServer: getting or setting Vsphere reads or writes that property
        /// directly, and IgnoreDataMember keeps serializers that honor the attribute from emitting
        /// the same server object twice.
        /// </summary>
        [IgnoreDataMember]
        public VirtualizationServerPDto Vsphere { get { return VirtualizationServer; } set { VirtualizationServer = value; } }
        /// <summary>
        /// Same aliasing for Name, so setting MachineName also changes Name, and only Name is
        /// serialized.
        /// </summary>
        [IgnoreDataMember]
        public string MachineName { get { return Name; } set { Name = value; } }
        /// <summary>
        /// GuestOs forwards to GuestOSInfo in the same way, so a null assigned through either
        /// leaves both null.
        /// </summary>
        [IgnoreDataMember]
        public VirtualMachineGuestOS GuestOs { get { return GuestOSInfo; } set { GuestOSInfo = value; } }
    }
}
