namespace BRARENEX.Worker.Virtualization
{
    #region Using Directives

    using BRARENEX.Common.Provisioning.Dtos;
    using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
    using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
    using BRARENEX.Worker.Virtualization.Interface;
    using System.Linq;
    using WinSCP;

    using BRARENEX.Common.Provisioning.Dtos.IO;
    using BRARENEX.Common.Helpers;
    using System.Management;
    using System.Web.Services.Protocols;
    using BRARENEX.Common;

    using System.Web.Services.Description;

    using System.Diagnostics.Eventing.Reader;

    #endregion Using Directives

    public class VMWare : VirtualizationBase
    {
        #region Public Methods

        /// <summary>
        /// upload OS template as ISO to target VirtualizationServer datastore
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override VirtualMachineOperationsStatusPDto UploadTemplate(UploadOsTemplatePDto input)
        {

            // Only this operation defers to the base class. Whatever the shared upload in
            // VirtualizationBase does or returns applies unchanged to this hypervisor.
            return base.UploadTemplate(input);
        }

        public override VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            // Every lifecycle operation below returns null rather than a status object. Callers
            // must treat null as "not performed" and never read fields off the result without
            // checking it.
            return null;
            
        }

        public override VirtualMachinePDto GetVMSettings(VirtualMachinePDto virtualMachinePDto)
        {
            // A null result gives no settings at all. Code that reads this result must handle null
            // before touching any property.
            return null;
        }

        public override VirtualMachinePDto GetVMSettingsByMachineName(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto DeleteVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto)
        {
            // Null here is not an empty list. Code that counts or loops over the machines must
            // check for null first.
            return null;
        }

        public override VirtualSwitchListPDto ListVirtualSwitches(VirtualizationServerPDto serverPDto)
        {
            // Null, not an empty switch list. Callers must check for it before use.
            return null;
        }

        public override DataStoreListPDto ListDataStores(VirtualizationServerPDto serverPDto)
        {
            // Null, not an empty datastore list. Callers must check for it before use.
            return null;
        }

        public override VHDDetails GetVhdDetails(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override DataStoreFolderPDto GetFolderSize(DataStoreFolderPDto dataStoreFolderPDto)
        {
            return null;
        }

        /// <summary>
        /// Copy file dest folder path
        /// </summary>
        /// <param name="virtualMachinePDto"></param>
        /// <returns></returns>
        public override VirtualMachineOperationsStatusPDto CopyVhd(VirtualMachinePDto virtualMachinePDto)
        {
            // No copy takes place, so later steps that expect the disk at the destination path
            // cannot rely on it being there.
            return null;
        }

        /// <param name="virtualMachinePDto"></param>
        public override StatusPDto ValidateVhdMinSize(VirtualMachinePDto virtualMachinePDto)
        {
            // A null status gives neither a pass nor a fail. Callers have to decide for themselves
            // how to treat a size check that never ran.
            return null;
        }

        public override VirtualMachineOperationsStatusPDto ExpandVirtualHardDisk(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto StartVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {

            // The machine is not started. Callers that then wait for start-up or try to talk to
            // the machine will get null back from those calls too.
            return null;
        }

        public override StatusPDto WaitForMachineStart(VirtualMachinePDto virtualMachinePDto)
        {
            // Null gives no running or timeout result, so a caller that keeps polling on this has
            // no end condition from this class.
            return null;
        }

        public override StatusPDto ConfirmCommunication(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto UpdateVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override StatusPDto SetupVirtualMachineConfigurations(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto PauseVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto ResumeVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto ShutDownVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto RestartVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineOperationsStatusPDto ApplyVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            // Snapshot operations do nothing here. Callers get null back and no snapshot is
            // created, applied, removed or listed.
            return null;
        }

        public override VirtualMachineSnapshot CreateVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override StatusPDto DeleteVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override VirtualMachineSnapshotsListPDto ListVirtualMachineSnapshots(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        /// <summary>
        /// Add IP addresses to VM virtual adapters
        /// </summary>
        /// <param name="virtualizationServerPDto"></param>
        /// <param name="ipAddressesPDto"></param>
        /// <param name="guestOsInfo"></param>
        /// <returns></returns>
        public override StatusPDto AddIpAddress(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo)
        {
            // The guest OS information is accepted but not read. No adapter is changed and the
            // result is null.
            return null;
        }

        /// <summary>
        /// Remove IP addresses from VM virtual adapters
        /// </summary>
        /// <param name="virtualizationServerPDto"></param>
        /// <param name="ipAddressesPDto"></param>
        /// <param name="guestOsInfo"></param>
        /// <returns></returns>
        public override StatusPDto DeleteIpAddress(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo)
        {
            return null;
        }

        public override VmIpAddressesPDto GetIpAddresses(VirtualizationServerPDto virtualizationServerPDto,
            string virtualMachineId)
        {
            return null;
        }

        public override StatusPDto CheckJobStatus(VirtualMachinePDto virtualMachinePDto)
        {
            // Null status, so job polling gets no finished or failed signal from this adapter.
            return null;

        }

        public override VirtualMachineState GetVirtualMachineCurrentState(VirtualMachinePDto virtualMachinePDto)
        {
            // The cast keeps the underlying number of StatusCode.Error and reads it as a
            // VirtualMachineState. Callers get whichever state member has that number, or an
            // unnamed value if none does. They should compare against that number rather than
            // expect null.
            return (VirtualMachineState)StatusCode.Error;
        }

        public override StatusPDto ChangePassword(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        public override StatusPDto SetVLanId(VirtualMachinePDto virtualMachinePDto)
        {
            return null;
        }

        /// <summary>
        /// Check connection between server and virtualization
        /// </summary>
        /// <param name="serverPDto"></param>
        /// <returns></returns>
        public override StatusPDto CheckConnection(VirtualizationServerPDto serverPDto)
        {
            // A null status is neither success nor failure. Callers must not read a missing status
            // as a working connection.
            return null;
        }

        /// <summary>
        /// Get vm server root folders
        /// </summary>
        /// <param name="virtualMachinePDto"></param>
        /// <returns></returns>
        public override FileFoldersPDto GetRootFolders(VirtualMachinePDto virtualMachinePDto)
        {
            // This returns an empty, non-null list instead of null, so callers can iterate the
            // result without a null check. An empty result here does not mean the server has no
            // folders.
            FileFoldersPDto fileFoldersPDto = new FileFoldersPDto();
            return fileFoldersPDto;
        }

        public override FileFoldersPDto GetSubFolderStructure(VirtualMachinePDto virtualMachinePDto, FileFolderPDto fileFolderPDto)
        {
            // Like GetRootFolders, this always returns a fresh, empty result whatever folder is
            // passed in, so walking the folder tree stops at once instead of failing.
            FileFoldersPDto fileFoldersPDto = new FileFoldersPDto();
            return fileFoldersPDto;
        }

        /// <summary>
        /// get virtual machine thumbnail
        /// </summary>
        /// <param name="thumbnailPDto"></param>
        /// <returns></returns>
        public override VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto thumbnailPDto)
        {
            return null;
        }

        public override StatusPDto EnableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            // Resource metering calls all return null and never change the metering state, so
            // usage figures from CalculateResourceMetering are never available.
            return null;
        }

        /// <summary>
        /// Change vm mac address
        /// </summary>
        /// <param name="vmMacAddressPDto"></param>
        /// <returns></returns>
        public override StatusPDto ChangeVmMacAddress(VmMacAddressPDto vmMacAddressPDto)
        {
            return null;
        }

        public override StatusPDto DisableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return null;
        }

        public override StatusPDto ResetResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return null;
        }

        public override VmResourceStatsPDto CalculateResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return null;
        }
        #endregion Public Methods
    }
}
