/*
 * Routes every virtual machine, datastore, snapshot, IP address and metering request for VMware
 * hosts to an implementation chosen by version number. Each overridden method reads a version and
 * passes it to VMWareFactory.Create, then forwards its arguments unchanged to the same-named
 * method on the returned object and returns that result as is. The version usually comes from the
 * request's VirtualizationServer through the static Version helper, which turns a missing server
 * into 0. The metering methods can fall back to a version carried on the request itself, and the
 * MAC address change uses only that request version. Template upload is handled by the base class
 * instead.
 */
namespace BRARENEX.Worker.Virtualization
{
    #region Using Directives

    using BRARENEX.Common.Provisioning.Dtos;
    using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
    using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
    using BRARENEX.Worker.Virtualization.Interface;
    using System.Linq;

    using BRARENEX.Common.Provisioning.Dtos.IO;
    using BRARENEX.Common.Helpers;
    using System.Management;
    using System.Web.Services.Protocols;
    using BRARENEX.Common;

    using System.Web.Services.Description;

    using System.Diagnostics.Eventing.Reader;

    #endregion Using Directives

    /// <summary>
    /// Holds no fields and keeps no state between calls, so every operation gets a fresh
    /// VMWareFactory.Create result and calls can be made in any order.
    /// </summary>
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

            // Does not go through VMWareFactory, so the server version plays no part here and the
            // upload behaves as VirtualizationBase defines it.
            return base.UploadTemplate(input);
        }

        public override VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            // Sets the pattern the other methods follow: read the version from the nested
            // VirtualizationServer, build the versioned implementation, then pass the whole
            // request to it. A null VirtualizationServer yields version 0, but a null
            // virtualMachinePDto throws a NullReferenceException before the factory is reached.
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).CreateVirtualMachine(virtualMachinePDto);
        }

        public override VirtualMachinePDto GetVMSettings(VirtualMachinePDto virtualMachinePDto)
        {
            // Only the server version is read here; the factory result reads any other request
            // fields.
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).GetVMSettings(virtualMachinePDto);
        }

        public override VirtualMachinePDto GetVMSettingsByMachineName(VirtualMachinePDto virtualMachinePDto)
        {
            // Differs from GetVMSettings only in the method it forwards to, so the version is
            // chosen the same way.
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).GetVMSettingsByMachineName(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto DeleteVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).DeleteVirtualMachine(virtualMachinePDto);
        }

        public override VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto)
        {
            // Takes the server directly rather than a machine request, so a null serverPDto gives
            // version 0 instead of throwing.
            return VMWareFactory.Create(Version(serverPDto)).ListVirtualMachines(serverPDto);
        }

        public override VirtualSwitchListPDto ListVirtualSwitches(VirtualizationServerPDto serverPDto)
        {
            return VMWareFactory.Create(Version(serverPDto)).ListVirtualSwitches(serverPDto);
        }

        public override DataStoreListPDto ListDataStores(VirtualizationServerPDto serverPDto)
        {
            // Selects the version in the same way as the other server-level listings.
            return VMWareFactory.Create(Version(serverPDto)).ListDataStores(serverPDto);
        }

        public override VHDDetails GetVhdDetails(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).GetVhdDetails(virtualMachinePDto);
        }

        public override DataStoreFolderPDto GetFolderSize(DataStoreFolderPDto dataStoreFolderPDto)
        {
            // The folder request carries its own VirtualizationServer, and that server is the one
            // used to choose the version.
            return VMWareFactory.Create(Version(dataStoreFolderPDto.VirtualizationServer)).GetFolderSize(dataStoreFolderPDto);
        }

        /// <summary>
        /// Copy file dest folder path
        /// </summary>
        /// <param name="virtualMachinePDto"></param>
        /// <returns></returns>
        public override VirtualMachineOperationsStatusPDto CopyVhd(VirtualMachinePDto virtualMachinePDto)
        {
            // Copying is done entirely by the versioned implementation, which receives the request
            // unchanged.
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).CopyVhd(virtualMachinePDto);
        }

        /// <param name="virtualMachinePDto"></param>
        public override StatusPDto ValidateVhdMinSize(VirtualMachinePDto virtualMachinePDto)
        {
            // The StatusPDto from the versioned implementation is returned without being checked
            // or changed here.
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ValidateVhdMinSize(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto ExpandVirtualHardDisk(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ExpandVirtualHardDisk(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto StartVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).StartVirtualMachine(virtualMachinePDto);
        }

        public override StatusPDto WaitForMachineStart(VirtualMachinePDto virtualMachinePDto)
        {
            // Whatever waiting or polling is involved happens in the versioned implementation;
            // this method adds no timeout of its own.
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).WaitForMachineStart(virtualMachinePDto);
        }

        public override StatusPDto ConfirmCommunication(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ConfirmCommunication(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto UpdateVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).UpdateVirtualMachine(virtualMachinePDto);
        }

        public override StatusPDto SetupVirtualMachineConfigurations(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).SetupVirtualMachineConfigurations(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto PauseVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).PauseVirtualMachine(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).PowerOffVirtualMachine(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto ResumeVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ResumeVirtualMachine(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto ShutDownVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ShutDownVirtualMachine(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto RestartVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).RestartVirtualMachine(virtualMachinePDto);
        }

        public override VirtualMachineOperationsStatusPDto ApplyVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            // The snapshot methods all read the version from the machine's VirtualizationServer,
            // so applying, creating, deleting and listing snapshots of one machine resolve to the
            // same implementation.
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ApplyVirtualMachineSnapshot(virtualMachinePDto);
        }

        public override VirtualMachineSnapshot CreateVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).CreateVirtualMachineSnapshot(virtualMachinePDto);
        }

        public override StatusPDto DeleteVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).DeleteVirtualMachineSnapshot(virtualMachinePDto);
        }

        public override VirtualMachineSnapshotsListPDto ListVirtualMachineSnapshots(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ListVirtualMachineSnapshots(virtualMachinePDto);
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
            // Unlike most methods, the server arrives as its own argument next to the IP list and
            // guest OS info. It picks the version and is also passed on with them.
            return VMWareFactory.Create(Version(virtualizationServerPDto)).AddIpAddress(virtualizationServerPDto, ipAddressesPDto, guestOsInfo);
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
            // Removal chooses the version in the same way as AddIpAddress, so adding and deleting
            // on one server reach the same implementation.
            return VMWareFactory.Create(Version(virtualizationServerPDto)).DeleteIpAddress(virtualizationServerPDto, ipAddressesPDto, guestOsInfo);
        }

        public override VmIpAddressesPDto GetIpAddresses(VirtualizationServerPDto virtualizationServerPDto,
            string virtualMachineId)
        {
            // Only the server and the machine id are forwarded; the id is not checked here.
            return VMWareFactory.Create(Version(virtualizationServerPDto)).GetIpAddresses(virtualizationServerPDto, virtualMachineId);
        }

        public override StatusPDto CheckJobStatus(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).CheckJobStatus(virtualMachinePDto);
        }

        public override VirtualMachineState GetVirtualMachineCurrentState(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).GetVirtualMachineCurrentState(virtualMachinePDto);
        }

        public override StatusPDto ChangePassword(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).ChangePassword(virtualMachinePDto);
        }

        public override StatusPDto SetVLanId(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).SetVLanId(virtualMachinePDto);
        }

        /// <summary>
        /// Check connection between server and virtualization
        /// </summary>
        /// <param name="serverPDto"></param>
        /// <returns></returns>
        public override StatusPDto CheckConnection(VirtualizationServerPDto serverPDto)
        {
            // A null serverPDto is not rejected here. It becomes version 0, and what that means is
            // left to the factory.
            return VMWareFactory.Create(Version(serverPDto)).CheckConnection(serverPDto);
        }

        /// <summary>
        /// Get vm server root folders
        /// </summary>
        /// <param name="virtualMachinePDto"></param>
        /// <returns></returns>
        public override FileFoldersPDto GetRootFolders(VirtualMachinePDto virtualMachinePDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).GetRootFolders(virtualMachinePDto);
        }

        public override FileFoldersPDto GetSubFolderStructure(VirtualMachinePDto virtualMachinePDto, FileFolderPDto fileFolderPDto)
        {
            return VMWareFactory.Create(Version(virtualMachinePDto.VirtualizationServer)).GetSubFolderStructure(virtualMachinePDto, fileFolderPDto);
        }

        /// <summary>
        /// get virtual machine thumbnail
        /// </summary>
        /// <param name="thumbnailPDto"></param>
        /// <returns></returns>
        public override VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto thumbnailPDto)
        {
            // The thumbnail input is passed straight to Version, as if it were itself the server,
            // rather than through a VirtualizationServer property.
            return VMWareFactory.Create(Version(thumbnailPDto)).GetVmThumbnail(thumbnailPDto);
        }

        public override StatusPDto EnableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            // The null-conditional read gives no value only when VirtualizationServer is null, and
            // only then is VirtualMachineVersion used. For example, with no server and a machine
            // version of 6, Create receives 6. With a server whose Version is 0, Create receives 0
            // and the machine version is ignored.
            return VMWareFactory.Create(vmMeteringPDto.VirtualizationServer?.Version ?? vmMeteringPDto.VirtualMachineVersion).EnableResourceMetering(vmMeteringPDto);
        }

        /// <summary>
        /// Change vm mac address
        /// </summary>
        /// <param name="vmMacAddressPDto"></param>
        /// <returns></returns>
        public override StatusPDto ChangeVmMacAddress(VmMacAddressPDto vmMacAddressPDto)
        {
            // The server is never consulted for a MAC change. The version comes only from
            // VirtualMachineVersion on the request.
            return VMWareFactory.Create(vmMacAddressPDto.VirtualMachineVersion).ChangeVmMacAddress(vmMacAddressPDto);
        }

        public override StatusPDto DisableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            // Uses the same server-first, machine-version-second choice as EnableResourceMetering.
            return VMWareFactory.Create(vmMeteringPDto.VirtualizationServer?.Version ?? vmMeteringPDto.VirtualMachineVersion).DisableResourceMetering(vmMeteringPDto);
        }

        public override StatusPDto ResetResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            return VMWareFactory.Create(vmMeteringPDto.VirtualizationServer?.Version ?? vmMeteringPDto.VirtualMachineVersion).ResetResourceMetering(vmMeteringPDto);
        }

        public override VmResourceStatsPDto CalculateResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            // The usage figures come back from the versioned implementation as they are; nothing
            // is added up or converted here.
            return VMWareFactory.Create(vmMeteringPDto.VirtualizationServer?.Version ?? vmMeteringPDto.VirtualMachineVersion).CalculateResourceMetering(vmMeteringPDto);
        }
        #endregion Public Methods

        /// <summary>
        /// Turns a missing server into version 0 so that callers with a null VirtualizationServer
        /// still reach VMWareFactory.Create instead of failing on the property read.
        /// </summary>
        static int Version(VirtualizationServerPDto server)
        {
            return server == null ? 0 : server.Version;
        }
    }
}
