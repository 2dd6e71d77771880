/*
 * Routes virtual machine, disk, network, snapshot, folder, template and metering requests to a
 * back end chosen by server type, and returns that back end's answer unchanged. The class keeps no
 * fields. Every public method reads a type string from its argument, passes it to Backend, and
 * then calls the back end method of the same name with the same arguments. The factory is asked
 * again on every call, so no back end object is held by this class between operations. No method
 * catches exceptions, so a failure in the factory or the back end reaches the caller as thrown.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Virtualization;
using BRARENEX.Worker.Virtualization.Interface;
using FileFoldersPDto = BRARENEX.Common.Provisioning.Dtos.IO.FileFoldersPDto;
using FileFolderPDto = BRARENEX.Common.Provisioning.Dtos.IO.FileFolderPDto;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Virtual machines: each operation goes to the back end VirtualizationServiceFactory gives for the server type
    /// its input carries (VirtualizationServer.Type, Type, or VirtulizationServerType).
    /// </summary>
    public class VirtualizationServerService : IVirtualizationServerService
    {
        /// <summary>
        /// This is the only place where a type string becomes a back end. Whatever the factory
        /// returns for that string is what the caller's method is invoked on, so a null result
        /// would surface as a NullReferenceException at the call site.
        /// </summary>
        static VirtualizationBase Backend(string type)
        {
            return VirtualizationServiceFactory.CreateVirtulizationServerObject(type);
        }

        /// <summary>
        /// The type comes from the nested VirtualizationServer, so the machine DTO must have it
        /// set. A null DTO or a null VirtualizationServer throws before any back end is created.
        /// </summary>
        public VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto virtualMachine)
        {
            return Backend(virtualMachine.VirtualizationServer.Type).CreateVirtualMachine(virtualMachine);
        }

        /// <summary>
        /// Routing is the same as for creation. The returned settings DTO is whatever the back end
        /// returns; this method builds nothing itself.
        /// </summary>
        public VirtualMachinePDto GetVMSettings(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).GetVMSettings(virtualMachinePDto);
        }

        /// <summary>
        /// Routing matches GetVMSettings. Which field identifies the machine is decided by the back
        /// end's GetVMSettingsByMachineName.
        /// </summary>
        public VirtualMachinePDto GetVMSettingsByMachineName(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).GetVMSettingsByMachineName(virtualMachinePDto);
        }

        /// <summary>
        /// Unlike the machine methods, the thumbnail input names the server type in its own Type
        /// property instead of through a nested server object.
        /// </summary>
        public VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto thumbnailPDto)
        {
            return Backend(thumbnailPDto.Type).GetVmThumbnail(thumbnailPDto);
        }

        public VirtualMachineOperationsStatusPDto DeleteVirtualMachine(VirtualMachinePDto virtualMachine)
        {
            return Backend(virtualMachine.VirtualizationServer.Type).DeleteVirtualMachine(virtualMachine);
        }

        /// <summary>
        /// The server-level listings (machines here, switches and data stores below) take the
        /// server DTO itself, so its Type is read without any nesting.
        /// </summary>
        public VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto)
        {
            return Backend(serverPDto.Type).ListVirtualMachines(serverPDto);
        }

        public VirtualSwitchListPDto ListVirtualSwitches(VirtualizationServerPDto serverPDto)
        {
            return Backend(serverPDto.Type).ListVirtualSwitches(serverPDto);
        }

        public DataStoreListPDto ListDataStores(VirtualizationServerPDto serverPDto)
        {
            return Backend(serverPDto.Type).ListDataStores(serverPDto);
        }

        /// <summary>
        /// The disk calls (details, copy, minimum size check, expansion) all route by the machine's
        /// nested server type. Each returns what its back end method returns: VHDDetails, an
        /// operation status or a StatusPDto.
        /// </summary>
        public VHDDetails GetVhdDetails(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).GetVhdDetails(virtualMachinePDto);
        }

        /// <summary>
        /// The folder DTO carries its own VirtualizationServer, so folder size can be requested
        /// without a machine DTO.
        /// </summary>
        public DataStoreFolderPDto GetFolderSize(DataStoreFolderPDto dataStoreFolderPDto)
        {
            return Backend(dataStoreFolderPDto.VirtualizationServer.Type).GetFolderSize(dataStoreFolderPDto);
        }

        public VirtualMachineOperationsStatusPDto CopyVhd(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).CopyVhd(virtualMachinePDto);
        }

        public StatusPDto ValidateVhdMinSize(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ValidateVhdMinSize(virtualMachinePDto);
        }

        public VirtualMachineOperationsStatusPDto ExpandVirtualHardDisk(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ExpandVirtualHardDisk(virtualMachinePDto);
        }

        /// <summary>
        /// The power calls (start, pause, power off, resume, shut down, restart) are routed one by
        /// one. This class does not check the machine's current state before passing them on.
        /// </summary>
        public VirtualMachineOperationsStatusPDto StartVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).StartVirtualMachine(virtualMachinePDto);
        }

        /// <summary>
        /// This returns a StatusPDto rather than the operation status type the power calls use. How
        /// long it waits is left to the back end.
        /// </summary>
        public StatusPDto WaitForMachineStart(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).WaitForMachineStart(virtualMachinePDto);
        }

        public StatusPDto ConfirmCommunication(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ConfirmCommunication(virtualMachinePDto);
        }

        public VirtualMachineOperationsStatusPDto UpdateVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).UpdateVirtualMachine(virtualMachinePDto);
        }

        public StatusPDto SetupVirtualMachineConfigurations(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).SetupVirtualMachineConfigurations(virtualMachinePDto);
        }

        /// <summary>
        /// Routing uses the server DTO's own Type, so a connection check needs no machine.
        /// </summary>
        public StatusPDto CheckConnection(VirtualizationServerPDto serverPDto)
        {
            return Backend(serverPDto.Type).CheckConnection(serverPDto);
        }

        public VirtualMachineOperationsStatusPDto PauseVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).PauseVirtualMachine(virtualMachinePDto);
        }

        public VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).PowerOffVirtualMachine(virtualMachinePDto);
        }

        public VirtualMachineOperationsStatusPDto ResumeVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ResumeVirtualMachine(virtualMachinePDto);
        }

        public VirtualMachineOperationsStatusPDto ShutDownVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ShutDownVirtualMachine(virtualMachinePDto);
        }

        public VirtualMachineOperationsStatusPDto RestartVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).RestartVirtualMachine(virtualMachinePDto);
        }

        /// <summary>
        /// The snapshot calls route by the machine's nested server type. Creation returns a
        /// VirtualMachineSnapshot; the others return a status or a list.
        /// </summary>
        public VirtualMachineOperationsStatusPDto ApplyVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ApplyVirtualMachineSnapshot(virtualMachinePDto);
        }

        public VirtualMachineSnapshot CreateVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).CreateVirtualMachineSnapshot(virtualMachinePDto);
        }

        public StatusPDto DeleteVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).DeleteVirtualMachineSnapshot(virtualMachinePDto);
        }

        public VirtualMachineSnapshotsListPDto ListVirtualMachineSnapshots(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ListVirtualMachineSnapshots(virtualMachinePDto);
        }

        /// <summary>
        /// Only the server DTO decides the back end. The IP addresses and guest OS info are passed
        /// on unchanged, and this method does not look at them.
        /// </summary>
        public StatusPDto AddIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo)
        {
            return Backend(virtualizationServerPDto.Type).AddIpAddress(virtualizationServerPDto, ipAddressesPDto, guestOsInfo);
        }

        public StatusPDto DeleteIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo)
        {
            return Backend(virtualizationServerPDto.Type).DeleteIpAddress(virtualizationServerPDto, ipAddressesPDto, guestOsInfo);
        }

        /// <summary>
        /// The machine is identified only by the id string. The server DTO supplies the type and is
        /// passed on together with the id.
        /// </summary>
        public VmIpAddressesPDto GetIpAddresses(VirtualizationServerPDto virtualizationServerPDto, string virtualMachineId)
        {
            return Backend(virtualizationServerPDto.Type).GetIpAddresses(virtualizationServerPDto, virtualMachineId);
        }

        public StatusPDto CheckJobStatus(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).CheckJobStatus(virtualMachinePDto);
        }

        public VirtualMachineState GetVirtualMachineCurrentState(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).GetVirtualMachineCurrentState(virtualMachinePDto);
        }

        public StatusPDto ChangePassword(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).ChangePassword(virtualMachinePDto);
        }

        public StatusPDto SetVLanId(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).SetVLanId(virtualMachinePDto);
        }

        /// <summary>
        /// GetRootFolders and GetSubFolderStructure both route by the machine's server type, and
        /// the second also takes a FileFolderPDto. The alias usings at the top set which namespace
        /// these two folder types come from.
        /// </summary>
        public FileFoldersPDto GetRootFolders(VirtualMachinePDto virtualMachinePDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).GetRootFolders(virtualMachinePDto);
        }

        public FileFoldersPDto GetSubFolderStructure(VirtualMachinePDto virtualMachinePDto, FileFolderPDto fileFolderPDto)
        {
            return Backend(virtualMachinePDto.VirtualizationServer.Type).GetSubFolderStructure(virtualMachinePDto, fileFolderPDto);
        }

        /// <summary>
        /// Template upload routes by the upload input's own Type, with no machine or server DTO
        /// involved.
        /// </summary>
        public VirtualMachineOperationsStatusPDto UploadTemplate(UploadOsTemplatePDto input)
        {
            return Backend(input.Type).UploadTemplate(input);
        }

        /// <summary>
        /// The metering calls read the type from the field spelled VirtulizationServerType on their
        /// own input. Enable, disable, reset and calculate are separate calls, and this class keeps
        /// no metering state between them.
        /// </summary>
        public StatusPDto EnableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return Backend(vmMeteringPDto.VirtulizationServerType).EnableResourceMetering(vmMeteringPDto);
        }

        public StatusPDto DisableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return Backend(vmMeteringPDto.VirtulizationServerType).DisableResourceMetering(vmMeteringPDto);
        }

        public StatusPDto ResetResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return Backend(vmMeteringPDto.VirtulizationServerType).ResetResourceMetering(vmMeteringPDto);
        }

        public VmResourceStatsPDto CalculateResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return Backend(vmMeteringPDto.VirtulizationServerType).CalculateResourceMetering(vmMeteringPDto);
        }

        /// <summary>
        /// Routing is the same as for metering, through the MAC address DTO's
        /// VirtulizationServerType.
        /// </summary>
        public StatusPDto ChangeVmMacAddress(VmMacAddressPDto vmMacAddressPDto)
        {
            return Backend(vmMacAddressPDto.VirtulizationServerType).ChangeVmMacAddress(vmMacAddressPDto);
        }
    }
}
