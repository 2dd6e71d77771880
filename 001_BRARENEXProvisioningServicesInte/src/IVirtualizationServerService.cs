/*
 * Declares the WCF service contract through which clients request operations on a virtualization
 * server: virtual machines, virtual switches, data stores, virtual disks, snapshots, IP and MAC
 * addresses, guest folders and resource metering. Every operation exchanges serializable DTOs, so
 * each argument and result crosses the wire as a data copy rather than a live reference. Most
 * operations take a VirtualMachinePDto as their only input. Listing and connection checks instead
 * take a VirtualizationServerPDto describing the host. The contract fixes only the message shapes;
 * the class that implements and hosts it does the work.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using System.ServiceModel;
using FileFoldersPDto = BRARENEX.Common.Provisioning.Dtos.IO.FileFoldersPDto;
using FileFolderPDto = BRARENEX.Common.Provisioning.Dtos.IO.FileFolderPDto;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// ServiceContract exposes the interface as a WCF contract, and only members marked
    /// OperationContract are callable by clients. Each operation name must stay unique because WCF
    /// does not accept overloads without an explicit Name.
    /// </summary>
    [ServiceContract]
    public interface IVirtualizationServerService
    {
        [OperationContract]
        VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto virtualMachine);

        /// <summary>
        /// GetVMSettings and GetVMSettingsByMachineName both take and return VirtualMachinePDto, so
        /// the same type serves as query and answer. Which fields each one reads as its key is left
        /// to the implementation.
        /// </summary>
        [OperationContract]
        VirtualMachinePDto GetVMSettings(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachinePDto GetVMSettingsByMachineName(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto thumbnailPDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto DeleteVirtualMachine(VirtualMachinePDto virtualMachine);

        [OperationContract]
        VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto);

        [OperationContract]
        VirtualSwitchListPDto ListVirtualSwitches(VirtualizationServerPDto serverPDto);

        [OperationContract]
        DataStoreListPDto ListDataStores(VirtualizationServerPDto serverPDto);

        [OperationContract]
        VHDDetails GetVhdDetails(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        DataStoreFolderPDto GetFolderSize(DataStoreFolderPDto dataStoreFolderPDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto CopyVhd(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto ValidateVhdMinSize(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto ExpandVirtualHardDisk(VirtualMachinePDto virtualMachinePDto);

        /// <summary>
        /// Start, pause, power off, resume, shut down and restart share
        /// VirtualMachineOperationsStatusPDto with create, delete and update, so callers read the
        /// outcome of every machine-changing call from one shape.
        /// </summary>
        [OperationContract]
        VirtualMachineOperationsStatusPDto StartVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto WaitForMachineStart(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto ConfirmCommunication(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto UpdateVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto SetupVirtualMachineConfigurations(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto CheckConnection(VirtualizationServerPDto serverPDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto PauseVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto ResumeVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto ShutDownVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto RestartVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto ApplyVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineSnapshot CreateVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto DeleteVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineSnapshotsListPDto ListVirtualMachineSnapshots(VirtualMachinePDto virtualMachinePDto);

        /// <summary>
        /// AddIpAddress and DeleteIpAddress take three parameters, which WCF's default wrapped
        /// style sends as separate elements of one request message. GetIpAddresses identifies the
        /// machine by a plain string id rather than a VirtualMachinePDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo);

        [OperationContract]
        StatusPDto DeleteIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo);

        [OperationContract]
        VmIpAddressesPDto GetIpAddresses(VirtualizationServerPDto virtualizationServerPDto, string virtualMachineId);

        [OperationContract]
        StatusPDto CheckJobStatus(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        VirtualMachineState GetVirtualMachineCurrentState(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto ChangePassword(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        StatusPDto SetVLanId(VirtualMachinePDto virtualMachinePDto);

        [OperationContract]
        FileFoldersPDto GetRootFolders(VirtualMachinePDto virtualMachinePDto);

        /// <summary>
        /// GetSubFolderStructure takes the machine plus one FileFolderPDto and returns the same
        /// FileFoldersPDto type as GetRootFolders, so root and nested listings share one result
        /// shape.
        /// </summary>
        [OperationContract]
        FileFoldersPDto GetSubFolderStructure(VirtualMachinePDto virtualMachinePDto, FileFolderPDto fileFolderPDto);

        [OperationContract]
        VirtualMachineOperationsStatusPDto UploadTemplate(UploadOsTemplatePDto input);

        /// <summary>
        /// All four metering operations take VmMeteringPDto. Enable, disable and reset return only
        /// a StatusPDto, while CalculateResourceMetering returns its figures in a
        /// VmResourceStatsPDto.
        /// </summary>
        [OperationContract]
        StatusPDto EnableResourceMetering(VmMeteringPDto vmMeteringPDto);

        [OperationContract]
        StatusPDto DisableResourceMetering(VmMeteringPDto vmMeteringPDto);

        [OperationContract]
        StatusPDto ResetResourceMetering(VmMeteringPDto vmMeteringPDto);

        [OperationContract]
        VmResourceStatsPDto CalculateResourceMetering(VmMeteringPDto vmMeteringPDto);

        [OperationContract]
        StatusPDto ChangeVmMacAddress(VmMacAddressPDto vmMacAddressPDto);
    }
}
