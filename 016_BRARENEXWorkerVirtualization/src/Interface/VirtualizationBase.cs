/*
 * Declares the contract a virtualization back end fulfils for the worker: creating, starting,
 * stopping and deleting machines, and handling disks, snapshots, IP addresses, folders,
 * thumbnails, resource metering and MAC addresses. Callers pass data-transfer objects and get
 * status or result objects back. The one shared method copies an OS template file to a datastore
 * path with plain file I/O and turns any I/O exception into error fields on the returned status.
 */
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;

namespace BRARENEX.Worker.Virtualization.Interface
{
    /// <summary>
    /// Every member but UploadTemplate is abstract, so each back end must override them. Adding a member here
    /// breaks every derived class until each one implements it.
    /// </summary>
    public abstract class VirtualizationBase
    {
        /// <summary>
        /// This class never assigns or reads this field, so it stays null unless a derived class
        /// sets it.
        /// </summary>
        protected HcLogger _log;

        /// <summary>
        /// The shared upload: copies the template file SourcePath to TargetPath, a path of the datastore as this
        /// machine reaches it (a mounted datastore folder).
        /// </summary>
        public virtual VirtualMachineOperationsStatusPDto UploadTemplate(UploadOsTemplatePDto input)
        {
            // The target path is set before the try, so both the success and the error result
            // carry it. A null input fails here, outside the try, and is thrown rather than
            // returned as a status.
            var status = new VirtualMachineOperationsStatusPDto { TargetVhdPath = input.TargetPath };
            try
            {
                // GetFullPath resolves a relative TargetPath against the process's current
                // directory, and CreateDirectory makes any missing parent folders. If the target
                // is a root path, GetDirectoryName yields null, CreateDirectory throws, and the
                // result is reported as "Failed".
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(input.TargetPath)));
                // The parent folder must exist before Copy runs, which is why directory creation
                // comes first. Passing true overwrites a template already at the target.
                System.IO.File.Copy(input.SourcePath, input.TargetPath, true);
            }
            catch (System.Exception e)
            {
                // Only a missing file or folder maps to "NotFound", for example a SourcePath that
                // does not exist. Access denied, a disk that is full or an invalid path all map to
                // "Failed".
                status.ErrorCode = e is System.IO.FileNotFoundException || e is System.IO.DirectoryNotFoundException ? "NotFound" : "Failed";
                status.ErrorDesc = e.Message;
            }
            // On success the only field set here is TargetVhdPath.
            return status;
        }
        
        /// <summary>
        /// Each abstract member takes and returns DTOs. This class sets no shared rule for how a
        /// back end signals failure in them.
        /// </summary>
        public abstract VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachinePDto GetVMSettings(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachinePDto GetVMSettingsByMachineName(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto DeleteVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto CheckConnection(VirtualizationServerPDto serverPDto);

        public abstract VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto);

        public abstract VirtualSwitchListPDto ListVirtualSwitches(VirtualizationServerPDto serverPDto);

        public abstract DataStoreListPDto ListDataStores(VirtualizationServerPDto serverPDto);

        public abstract VHDDetails GetVhdDetails(VirtualMachinePDto virtualMachinePDto);

        public abstract DataStoreFolderPDto GetFolderSize(DataStoreFolderPDto dataStoreFolderPDto);

        public abstract VirtualMachineOperationsStatusPDto CopyVhd(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto ValidateVhdMinSize(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto ExpandVirtualHardDisk(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto StartVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto WaitForMachineStart(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto ConfirmCommunication(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto UpdateVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto SetupVirtualMachineConfigurations(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto PauseVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto ResumeVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto ShutDownVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(VirtualMachinePDto virtualMachinePDto);
        
        public abstract VirtualMachineOperationsStatusPDto RestartVirtualMachine(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineOperationsStatusPDto ApplyVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineSnapshot CreateVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto DeleteVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineSnapshotsListPDto ListVirtualMachineSnapshots(VirtualMachinePDto virtualMachinePDto);

        /// <summary>
        /// Unlike most members, the IP address members take the server and guest OS details
        /// directly rather than a VirtualMachinePDto.
        /// </summary>
        public abstract StatusPDto AddIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo);

        public abstract StatusPDto DeleteIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo);

        /// <summary>
        /// Looks up the machine by the id string alone, together with the server details.
        /// </summary>
        public abstract VmIpAddressesPDto GetIpAddresses(VirtualizationServerPDto virtualizationServerPDto, string virtualMachineId);

        public abstract StatusPDto CheckJobStatus(VirtualMachinePDto virtualMachinePDto);

        public abstract VirtualMachineState GetVirtualMachineCurrentState(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto ChangePassword(VirtualMachinePDto virtualMachinePDto);

        public abstract StatusPDto SetVLanId(VirtualMachinePDto virtualMachinePDto);

        public abstract FileFoldersPDto GetRootFolders(VirtualMachinePDto virtualMachinePDto);

        public abstract FileFoldersPDto GetSubFolderStructure(VirtualMachinePDto virtualMachinePDto, FileFolderPDto fileFolderPDto);

        public abstract VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto thumbnailPDto);
        /// <summary>
        /// All four metering members share VmMeteringPDto. Three of them return only a status,
        /// while CalculateResourceMetering returns the gathered statistics.
        /// </summary>
        public abstract StatusPDto EnableResourceMetering(VmMeteringPDto vmMeteringPDto);
        public abstract StatusPDto DisableResourceMetering(VmMeteringPDto vmMeteringPDto);
        public abstract StatusPDto ResetResourceMetering(VmMeteringPDto vmMeteringPDto);
        public abstract VmResourceStatsPDto CalculateResourceMetering(VmMeteringPDto vmMeteringPDto);

        /// <summary>
        /// Takes its own DTO rather than a VirtualMachinePDto, like the thumbnail and metering
        /// members.
        /// </summary>
        public abstract StatusPDto ChangeVmMacAddress(VmMacAddressPDto vmMacAddressPDto);



    }
}
