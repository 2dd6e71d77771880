/*
 * Carries out virtual-machine operations against a Hyper-V host by translating request DTOs into
 * calls on HyperVBase, which handles host, PowerShell and virtual-machine steps, and
 * HyperVVhdClient, which handles disk-image, guest-setting and folder steps. Most operations build
 * a fresh HyperVBase from the server name and credentials in the request. They then run a fixed
 * chain of gates: ConnectToServer, then CreatePowerShellObject, then often
 * ConnectToVirtualMachine. Each gate's result is checked against HyperVStates.ReturnCode.Failure,
 * and the method returns a failure DTO carrying that step's message at the first failing gate. The
 * class declares no fields, so nothing is shared between calls and call order only matters inside
 * a single method. GetFolderSize and CheckConnection instead look at files on NAS paths and at
 * host reachability.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Worker.Shared.Helpers;
using BRARENEX.Worker.Shared.Helpers.External;
using BRARENEX.Worker.Shared.ProvUtilCLR;
using BRARENEX.Worker.Virtualization.Interface;
using QueryHostMachineName;

namespace BRARENEX.Worker.Virtualization
{
    /// <summary>
    /// Implements the VirtualizationBase operations for Hyper-V hosts. Every member carries
    /// MethodImplOptions.NoInlining, so the JIT never inlines it and each call keeps its own frame
    /// in stack traces.
    /// </summary>
    public class HyperV : VirtualizationBase
    {
        /// <summary>
        /// Makes sure the OS template for input.OsVersion is on the VHD server. After the connect
        /// and PowerShell gates, it asks the VHD client whether master templates are missing. A
        /// Success from that check ends the call with "Template exists on the host." and nothing is
        /// downloaded; any other result goes on to GetOsVhdFromAzure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto UploadTemplate(UploadOsTemplatePDto input)
        {
            const string functionName = "UploadTemplate";
            // Logged as a Warning-type entry at Detailed level, tagged with this instance's hash
            // code; the other operations in this class follow the same logging pattern.
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());
            // Both helpers target the VHD server named in the request. The VHD client also gets
            // the NAS drive and install folder constants, plus a reference to this same
            // HyperVBase, so it works over the connection opened below.
            var hyperVBase = new HyperVBase(input.VhdServerPDto.Credentials, input.VhdServerPDto.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(input.OsVersion, hyperVBase, WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, input.VhdServerPDto.ServerName);

            // ConnectToServer returns a key/value pair. Key is the return code and Value is the
            // message that gets copied into the failure DTO.
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };


            var statusMissing = hyperVVhdClient.MissingMasterVmTemplates();
            // This test uses ReturnCode.Success and the KeyCode member rather than
            // HyperVStates.ReturnCode. Success here is read as "template already present", which
            // is why the call stops early with a success status.
            if (statusMissing.KeyCode == ReturnCode.Success)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Success,
                    StatusMessage = "Template exists on the host."
                };


            // The decision rests on the message, not the code. An empty StatusMessage hands back
            // the client's DTO unchanged, whatever its ReturnCode. Any non-empty message is
            // rewrapped as Failure, even if the client reported Success.
            var statusVhd = hyperVVhdClient.GetOsVhdFromAzure();
            return string.IsNullOrEmpty(statusVhd.StatusMessage)
                ? statusVhd
                : new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusVhd.StatusMessage
                };
        }


        /// <summary>
        /// Builds and boots a new VM in a fixed sequence: create the VM, connect to it, create and
        /// attach the virtual disk, attach the CD, mark the VHD as master installer, add IPv4,
        /// start, partition, and read properties. It then prepares the OS and data VHDs, creates
        /// customer data, joins the domain and waits for unattended setup. Each step stops the
        /// chain on Failure, so a later step never runs against a machine an earlier step left
        /// incomplete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto CreateVirtualMachine(
            VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "CreateVirtualMachine";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            // Unlike the other operations, this VHD client also receives the SapId.
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName, virtualMachinePDto.SapId);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };

            // The VM must exist before ConnectToVirtualMachine can bind to it, which is why
            // creation comes ahead of the connect. The second argument, true, is used only in this
            // call in the class.
            var statusCVm = hyperVBase.CreateVirtualMachine(virtualMachinePDto);
            if (statusCVm.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusCVm.StatusMessage
                };

            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName, true);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            // The disk is created before it is attached. AttachVirtualHardDisk takes the same DTO
            // and so works on the disk just made.
            var statusCreateDisk = hyperVBase.CreateVirtualHardDisk(virtualMachinePDto);
            if (statusCreateDisk.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusCreateDisk.StatusMessage
                };

            var statusAttachHd = hyperVBase.AttachVirtualHardDisk(virtualMachinePDto);
            if (statusAttachHd.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusAttachHd.StatusMessage
                };

            // The CD attachment draws its media from the NAS install folder constant.
            var statusCd = hyperVBase.AttachCdHardDisk(virtualMachinePDto, WorkerConstants.NAS12InstallFolder);
            if (statusCd.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusCd.StatusMessage
                };

            var statusMasterOs = hyperVBase.SetVhdAsMasterInstaller(virtualMachinePDto);
            if (statusMasterOs.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusMasterOs.StatusMessage
                };

            // The IPv4 address is set while the VM is still off. StartVirtualMachine is then given
            // the MAC address from IpInformations.Device, so the device settings must be populated
            // by this point.
            var statusIp4Address = hyperVBase.AddIp4AddressToVm(virtualMachinePDto);
            if (statusIp4Address.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusIp4Address.StatusMessage
                };

            // VirtualizationHostPDto() comes from the base class. The returned statusStartVm is
            // kept for the rest of the method: its JobIds travel on the next four failure results,
            // and the object itself is the final return value.
            var statusStartVm = hyperVBase.StartVirtualMachine(virtualMachinePDto.MachineName,
                virtualMachinePDto.IpInformations.Device.MacAddress, VirtualizationHostPDto());
            if (statusStartVm.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusStartVm.StatusMessage
                };

            // CreatePartition reports through StatusReturn rather than ReturnCode, unlike its
            // neighbours.
            var statusPartition = hyperVBase.CreatePartition(virtualMachinePDto);
            if (statusPartition.StatusReturn == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPartition.StatusMessage,
                    JobIds = statusStartVm.JobIds
                };

            var statusProps = hyperVBase.GetVirtualMachineProperties(virtualMachinePDto.MachineName);
            // The properties message is written into the caller's DTO before the failure test, so
            // the caller sees it whether or not the read succeeded.
            virtualMachinePDto.StatusMessage = statusProps.Value;
            if (statusProps.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusProps.Value,
                    JobIds = statusStartVm.JobIds
                };

            // The master VHD is copied locally only after the VM is running and its properties
            // were read. The true flag is passed as given.
            var statusCopyMasterVhd = hyperVVhdClient.CopyMasterVhdToLocal(true);
            if (statusCopyMasterVhd.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusCopyMasterVhd.StatusMessage,
                    JobIds = statusStartVm.JobIds
                };

            var statusUpdateOs = hyperVVhdClient.UpdateOsVhd(virtualMachinePDto);
            if (statusUpdateOs.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusUpdateOs.StatusMessage,
                    JobIds = statusStartVm.JobIds
                };

            // From this step on, failure results carry only a code and a message, with no JobIds
            // from the start step.
            var statusCustomData = hyperVVhdClient.CreateCustomerData(virtualMachinePDto);
            if (statusCustomData.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusCustomData.StatusMessage
                };

            // DataDiskSizeGB from the request sets the data VHD copy.
            var statCopyDataVhd = hyperVVhdClient.CopyDataVhdToLocal(virtualMachinePDto.DataDiskSizeGB, true);
            if (statCopyDataVhd.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statCopyDataVhd.StatusMessage
                };

            // JoinDomain and WaitForUnattendWimFinish return StatusPDto-style results, so their
            // text is read from ReturnMessage instead of StatusMessage.
            var statJoinDomain = hyperVVhdClient.JoinDomain(virtualMachinePDto);
            if (statJoinDomain.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statJoinDomain.ReturnMessage
                };

            var statWaitUnattendFinish = hyperVVhdClient.WaitForUnattendWimFinish(virtualMachinePDto);
            if (statWaitUnattendFinish.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statWaitUnattendFinish.ReturnMessage
                };

            // On full success the start-VM result is returned. An empty message is replaced with
            // "Success" so the caller always gets some text, and the job IDs from the start step
            // go back to the caller.
            if (string.IsNullOrEmpty(statusStartVm.StatusMessage))
                statusStartVm.StatusMessage = "Success";
            return statusStartVm;
        }


        /// <summary>
        /// Fetches a preview image of a VM at the requested width and height. Unlike most
        /// operations here, the whole body is inside a try block, so any exception becomes a
        /// Failure DTO instead of propagating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto thumbnailPDto)
        {
            const string functionName = "GetVmThumbnail";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Minimal, GetHashCode());

            try
            {
                var virtualMachinePdto = thumbnailPDto.VirtualMachine;
                // Credentials come from the VM's Vsphere entry, but the server name comes from the
                // base class's VirtualizationHostPDto(), not from the VM DTO.
                var hyperVBase = new HyperVBase(virtualMachinePdto.Vsphere.Credentials,
                    VirtualizationHostPDto().Vsphere.ServerName);

                var oStatus = hyperVBase.ConnectToServer();
                if (oStatus.Key == HyperVStates.ReturnCode.Failure)
                    return new VirtualMachineThumbnailPDto
                    {
                        Status = HyperVStates.ReturnCode.Failure,
                        StatusMessage = oStatus.Value
                    };

                var statusPWsh = hyperVBase.CreatePowerShellObject();
                if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new VirtualMachineThumbnailPDto
                    {
                        Status = HyperVStates.ReturnCode.Failure,
                        StatusMessage = statusPWsh.StatusMessage
                    };

                // Both path arguments start with NAS12PreviewDrive; the second appends the
                // thumbnails path constant. The resulting DTO is returned as is.
                var status = hyperVBase.GetVirtualMachineThumbnail(virtualMachinePdto, thumbnailPDto.PreviewWidth,
                    thumbnailPDto.PreviewHeight, WorkerConstants.NAS12PreviewDrive + "xxx",
                    WorkerConstants.NAS12PreviewDrive + WorkerConstants.NAS12PreviewThumbnailsPath);

                return status;
            }
            catch (Exception e)
            {
                // Concatenating a null InnerException adds nothing to the string, so the message
                // is message plus stack trace when there is no inner exception.
                return new VirtualMachineThumbnailPDto
                {
                    Status = HyperVStates.ReturnCode.Failure,
                    StatusMessage = e.Message + e.InnerException + e.StackTrace
                };
            }
        }


        /// <summary>
        /// Only a failed connection produces a new DTO with Failure and the connect message.
        /// Otherwise the same input object is returned as received, after
        /// GetVirtualMachineProperties has run for MachineName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachinePDto GetVMSettings(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "GetVMSettings";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            // Credentials go in through the object initializer rather than the two-argument
            // constructor used elsewhere, and no PowerShell object is created before the
            // properties call.
            var hyperVBase = new HyperVBase
            {
                ServerName = virtualMachinePDto.Vsphere.ServerName,
                UserName = virtualMachinePDto.Vsphere.Credentials.UserName,
                PassWord = virtualMachinePDto.Vsphere.Credentials.Password
            };
            var oStatus = hyperVBase.ConnectToServer();
            if (oStatus.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachinePDto {Status = HyperVStates.ReturnCode.Failure, StatusMessage = oStatus.Value};
            var status = hyperVBase.GetVirtualMachineProperties(virtualMachinePDto.MachineName);

            return virtualMachinePDto;
        }


        /// <summary>
        /// Same body as GetVMSettings, but it writes no log entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachinePDto GetVMSettingsByMachineName(VirtualMachinePDto virtualMachinePDto)
        {
            var hyperVBase = new HyperVBase
            {
                ServerName = virtualMachinePDto.Vsphere.ServerName,
                UserName = virtualMachinePDto.Vsphere.Credentials.UserName,
                PassWord = virtualMachinePDto.Vsphere.Credentials.Password
            };
            var oStatus = hyperVBase.ConnectToServer();
            if (oStatus.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachinePDto {Status = HyperVStates.ReturnCode.Failure, StatusMessage = oStatus.Value};
            var status = hyperVBase.GetVirtualMachineProperties(virtualMachinePDto.MachineName);

            return virtualMachinePDto;
        }


        /// <summary>
        /// A failed connection returns a new, empty VirtualMachineListPDto with no status set.
        /// Listing runs straight after connecting, without the PowerShell step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto)
        {
            var hyperVBase = new HyperVBase
            {
                ServerName = serverPDto.ServerName,
                UserName = serverPDto.Credentials.UserName,
                PassWord = serverPDto.Credentials.Password
            };
            var oStatus = hyperVBase.ConnectToServer();
            if (oStatus.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineListPDto();
            return hyperVBase.ListVirtualMachines();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto UpdateVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            // Returns a default-constructed status without contacting any host.
            return new VirtualMachineOperationsStatusPDto();
        }


        /// <summary>
        /// Starts an existing VM. After the connect and PowerShell gates and an object lookup, it
        /// sends the DTO as KVP data and sets the OS disk, and the data disk if its file exists,
        /// from the NAS DevUpd folder. It then connects to the VM and starts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto StartVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "StartVirtualMachine";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                virtualMachinePDto.Vsphere.ServerName, WorkerConstants.NAS12InstallFolder);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };

            // GetObjectById is looked up by machine name. A null result stops the call with "Not
            // valid id to connect." before any KVP or disk work.
            var legalido = hyperVBase.GetObjectById(virtualMachinePDto.MachineName);
            if (legalido == null)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = "Not valid id to connect."
                };

            // The related Msvm_KvpExchangeComponent collection is queried and disposed straight
            // away; nothing is read from it.
            var jpb = legalido.VM.GetRelated("Msvm_KvpExchangeComponent");
            jpb.Dispose();

            // virtualKvpData is the same reference as virtualMachinePDto, so TransferKvpData
            // receives one object in both parameters.
            var virtualKvpData = virtualMachinePDto;

            var status1 = hyperVBase.TransferKvpData(virtualMachinePDto, virtualKvpData);
            if (status1.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status1.ReturnMessage
                };

            // The OS disk path is built as DevUpd folder + "\" + MachineName + "_OsDrive.vhdx".
            // For a machine named VM01 that ends in "\VM01_OsDrive.vhdx".
            var osVhdPath = WorkerConstants.NAS12DevUpdFolder + @"\" + virtualMachinePDto.MachineName + "_OsDrive.vhdx";
            var status2 = hyperVBase.SetVirtualHardDiskProperties(virtualMachinePDto.MachineName, osVhdPath);
            if (status2.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status2.ReturnMessage
                };

            var dataVhdPath = WorkerConstants.NAS12DevUpdFolder + @"\" + virtualMachinePDto.MachineName + "_Data.vhdx";
            // The data disk is optional. Its path is converted to a NAS path for the existence
            // check but passed unconverted to SetVirtualHardDiskProperties, with true as the third
            // argument. A missing file skips this step silently.
            if (File.Exists(Utils.ConvertUncPathToNasPath(dataVhdPath)))
            {
                var status3 = hyperVBase.SetVirtualHardDiskProperties(virtualMachinePDto.MachineName, dataVhdPath, true);
                if (status3.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new VirtualMachineOperationsStatusPDto
                    {
                        ReturnCode = HyperVStates.ReturnCode.Failure,
                        StatusMessage = status3.ReturnMessage
                    };
            }

            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };
            // The VM connect happens after the disk properties are set and immediately before the
            // start call.
            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            // An empty string goes in as the MAC address, unlike CreateVirtualMachine, and the
            // start result is returned unchanged.
            var jDto = hyperVBase.StartVirtualMachine(virtualMachinePDto.MachineName, "",
                VirtualizationHostPDto());
            return jDto;
        }


        /// <summary>
        /// Powers the VM off and then uploads its local OS VHD to the NAS features location,
        /// combining both results into one status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "PowerOffVirtualMachine";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };

            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            // EvaluationCount is reset to 0 on this HyperVBase just before the power-off call.
            // ShutDownVirtualMachine does the same.
            hyperVBase.EvaluationCount = 0;
            // Passes false as the second argument; ShutDownVirtualMachine passes true to the same
            // method.
            var statusOff = hyperVBase.PowerOffVirtualMachine(virtualMachinePDto.MachineName, false,
                VirtualizationHostPDto());
            if (statusOff.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusOff.StatusMessage
                };

            // The upload runs only if power-off did not fail. Its ReturnCode becomes the overall
            // code, so a good power-off followed by a failed upload is reported as Failure, and
            // both messages are joined without a separator.
            var statusUploadVhd = hyperVVhdClient.CopyLocalOsVhdToNasFeaturesAnyVersion();
            return new VirtualMachineOperationsStatusPDto
            {
                ReturnCode = statusUploadVhd.ReturnCode,
                StatusMessage = statusOff.StatusMessage + statusUploadVhd.StatusMessage
            };
        }


        /// <summary>
        /// Same chain as PowerOffVirtualMachine up to the power-off call, but with true as the
        /// second argument, no log entry, and no VHD upload. The power-off result is returned
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto ShutDownVirtualMachine(VirtualMachinePDto virtualMachinePDto)
        {
            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };

            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            hyperVBase.EvaluationCount = 0;
            var statusOff = hyperVBase.PowerOffVirtualMachine(virtualMachinePDto.MachineName, true,
                VirtualizationHostPDto());

            return statusOff;
        }


        /// <summary>
        /// Waits for a started VM to report back. It runs the usual gates, then the object lookup
        /// and the KVP component query as in StartVirtualMachine, then requires GetGuestInfo to
        /// succeed before blocking on WaitForKvpDataFeedback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto WaitForMachineStart(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "WaitForMachineStart";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var legalido = hyperVBase.GetObjectById(virtualMachinePDto.MachineName);
            if (legalido == null)
                return new StatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    ReturnMessage = "Not valid id to connect."
                };

            var jpb = legalido.VM.GetRelated("Msvm_KvpExchangeComponent");
            jpb.Dispose();


            var virtualVmComplete = virtualMachinePDto;

            // A failed guest-info read returns its own code and message, so the KVP wait is
            // skipped.
            var statusGuest = hyperVBase.GetGuestInfo(virtualMachinePDto.MachineName);
            if (statusGuest.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                {
                    ReturnCode = statusGuest.ReturnCode,
                    ReturnMessage = statusGuest.ReturnMessage
                };

            // virtualVmComplete is the same object as the input, so both arguments refer to one
            // DTO; the wait's status is returned unchanged.
            var status1 = hyperVBase.WaitForKvpDataFeedback(virtualMachinePDto, virtualVmComplete);
            return status1;
        }


        /// <summary>
        /// Checks that the VM on a host can be reached. It runs the server, PowerShell and VM gates
        /// and the object lookup, then returns a default StatusPDto when all pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ConfirmCommunication(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "ConfirmCommunication";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            // Both sides are lowercased, and the server name is qualified with the DOMAIN constant
            // first. For ServerName "HV01" and DOMAIN "d" the comparison is against "hv01.d". A
            // match returns Success at once, without connecting.
            if (WorkerConstants.LOCALHOSTNAME.ToLower() ==
                (virtualMachinePDto.Vsphere.ServerName + "." + WorkerConstants.DOMAIN).ToLower())
            {
                return new StatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Success,
                    ReturnMessage = "LocalHost no need to execute."
                };
            }


            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var legalido = hyperVBase.GetObjectById(virtualMachinePDto.MachineName);
            if (legalido == null)
                return new StatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    ReturnMessage = "Not valid id to connect."
                };

            // The KVP component query is made and disposed. Success is the default-constructed
            // StatusPDto, not an explicit Success code.
            var jpb = legalido.VM.GetRelated("Msvm_KvpExchangeComponent");
            jpb.Dispose();
            return new StatusPDto();
        }


        /// <summary>
        /// Reconfigures a VM guest in four ordered steps: new IPv4 address, drive letter change,
        /// computer name change, then domain join. The first failing step ends the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetupVirtualMachineConfigurations(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "SetupVirtualMachineConfigurations";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName);

            // virtualVmComplete is an alias of the input DTO.
            var virtualVmComplete = virtualMachinePDto;

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};


            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            // ChangeIp4Address, ChangeDriveLetter and ChangeComputerName return key/value pairs
            // (Key code, Value message), while JoinDomain returns a StatusPDto read through
            // ReturnMessage.
            var status1 = hyperVVhdClient.ChangeIp4Address(virtualMachinePDto);
            if (status1.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status1.Value};

            // The drive letter change targets the server IP taken from IpInformations.Server, not
            // a machine name.
            var status2 = hyperVBase.ChangeDriveLetter(virtualMachinePDto.IpInformations.Server.Ip);
            if (status2.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status2.Value};

            var status3 = hyperVVhdClient.ChangeComputerName(virtualMachinePDto);
            if (status3.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status3.Value};

            var status4 = hyperVVhdClient.JoinDomain(virtualMachinePDto);
            if (status4.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status4.ReturnMessage};

            // Returns a default-constructed status when all four steps pass.
            return new StatusPDto();
        }


        /// <summary>
        /// Encrypts inputText with Rijndael and returns it as Base64. Key and IV both come from
        /// PasswordDeriveBytes over the password and a fixed salt. Because the salt is fixed and
        /// the IV is derived rather than random, the same text and password always give the same
        /// output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string EncryptString(string inputText, string password)
        {
            // RijndaelManaged defaults to a 128-bit block, CBC mode and PKCS7 padding; none of
            // these is changed here.
            var rijndaelCipher = new RijndaelManaged();
            var passwordBytes = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
            // passwordBytes is used as the salt argument of PasswordDeriveBytes, not as the
            // password.
            var symmetricKey = new PasswordDeriveBytes(password, passwordBytes);
            var plainText = Encoding.UTF8.GetBytes(inputText);
            // Successive GetBytes calls continue the same derived stream. The first 32 bytes
            // become a 256-bit key and the next 16 bytes the IV, so the two never overlap.
            var encryptor = rijndaelCipher.CreateEncryptor(symmetricKey.GetBytes(32), symmetricKey.GetBytes(16));

            using (var memoryStream = new MemoryStream())
            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
            {
                cryptoStream.Write(plainText, 0, plainText.Length);
                // FlushFinalBlock writes the last padded block into the memory stream. Without it,
                // ToArray would miss the final block and the output could not be decrypted.
                cryptoStream.FlushFinalBlock();
                // The ciphertext is read from the memory stream while both streams are still open.
                // Base64 grows it by about a third; 16 cipher bytes become 24 characters.
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }


        /// <summary>
        /// Changes a password inside the VM through the VHD client, after the server, PowerShell
        /// and VM gates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ChangePassword(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "ChangePassword";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            // This VHD client is built without a server name argument.
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};


            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var status1 = hyperVVhdClient.ChangePassword(virtualMachinePDto);
            if (status1.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status1.Value};

            return new StatusPDto();
        }


        /// <summary>
        /// Runs the same gates and object lookup as StartVirtualMachine and returns a VHDDetails
        /// that carries only a Success status; no size or path fields are filled in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VHDDetails GetVhdDetails(VirtualMachinePDto virtualMachinePDto)
        {
            var functionName = "GetVhdDetails";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VHDDetails {Status = HyperVStates.ReturnCode.Failure, StatusMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VHDDetails
                    {Status = HyperVStates.ReturnCode.Failure, StatusMessage = statusPWsh.StatusMessage};


            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VHDDetails {Status = HyperVStates.ReturnCode.Failure, StatusMessage = status.Value};

            var legalido = hyperVBase.GetObjectById(virtualMachinePDto.MachineName);
            if (legalido == null)
                return new VHDDetails
                    {Status = HyperVStates.ReturnCode.Failure, StatusMessage = "Not valid id to connect."};

            var jpb = legalido.VM.GetRelated("Msvm_KvpExchangeComponent");
            jpb.Dispose();

            return new VHDDetails {Status = HyperVStates.ReturnCode.Success};
        }


        /// <summary>
        /// Fills size and content flags on the given DTO from files on the NAS and returns that
        /// same object. It reads the VM folder size and the plain and features WIM sizes. Unless
        /// the store is the production store, it also checks OS-specific marker files. Apart from
        /// creating a Mom_Dump folder for Linux, it does not change anything on disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataStoreFolderPDto GetFolderSize(DataStoreFolderPDto dataStoreFolderPDto)
        {
            const string functionName = "GetFolderSize";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            //Find VHDX VM size
            var vmSize = Utils.FolderDataLength(dataStoreFolderPDto.FolderInformation + "\\" +
                                                dataStoreFolderPDto.NasStoreParams);
            // The size is converted to GB, printed with the invariant culture, parsed back to
            // decimal and rounded to 4 places. A value of 12.345678 GB becomes 12.3457.
            dataStoreFolderPDto.VmSize = Math.Round(decimal.Parse(DataSize.ToGB(vmSize).ToString(CultureInfo.InvariantCulture)),4);

            //Find VHDX WIM NO Feature size
            var osVersion = dataStoreFolderPDto.FolderInformation.ToLower().Replace("placeholder\\", "");
            // osVersion is the lowercased FolderInformation with "placeholder\" removed.
            // "X\Placeholder\Win10" becomes "x\win10", giving an install path of install folder +
            // "\x\win10\install.wim".
            var wimPath = WorkerConstants.NAS12InstallFolder + @"\" + osVersion + @"\install.wim";
            // WimSize is set only when install.wim exists; otherwise the DTO keeps whatever value
            // it already had.
            if (File.Exists(wimPath))
            {
                var lenWimNoFeatures = new FileInfo(wimPath).Length;
                dataStoreFolderPDto.WimSize = Math.Round(decimal.Parse(DataSize.ToGB(lenWimNoFeatures).ToString(CultureInfo.InvariantCulture)),4);
            }

            //Find VHDX WIM WITH Feature size
            var lenWimWithFeatures =
                File.Exists(wimPath + @".features")
                    ? new FileInfo(wimPath + @".features").Length
                    : new FileInfo(Utils.ConvertUncPathToNasPath(wimPath)).Length;
            // Prefers install.wim.features. If that is absent, it takes the length of install.wim
            // at its NAS-converted path. FileInfo.Length throws FileNotFoundException if that file
            // is also missing, so at least one of the two must exist.
            dataStoreFolderPDto.WimFeatureSize = Math.Round(decimal.Parse(DataSize.ToGB(lenWimWithFeatures).ToString(CultureInfo.InvariantCulture)),4);

            //Confirming VM Content File
            var envStore = dataStoreFolderPDto.NasStoreParams.ToLower();
            // The comparison is on the lowercased store name, so "\Production.store" also matches.
            // Production stores return here with only the size fields set.
            if (envStore == @"\production.store")
                return dataStoreFolderPDto;
            // The store suffix is stripped. For example "\dev.store" becomes an empty string,
            // while a name with none of these suffixes is left as is.
            envStore = envStore.Replace(@"\devupd.store", "");
            envStore = envStore.Replace(@"\upd.store", "");
            envStore = envStore.Replace(@"\dev.store", "");


            var vmPath = dataStoreFolderPDto.FolderInformation.ToLower();
            // vmPath is FolderInformation lowercased with "placeholder" replaced by "machinename".
            // The backup, version and spine checks below look under it.
            vmPath = vmPath.Replace("placeholder", "machinename");


            // The SAP, backup and version checks apply only to OS versions whose name contains
            // "xp".
            if (osVersion.ToLower().Contains("xp"))
            {
                //Find SAPCAR
                var envPath = WorkerConstants.STORE_DEVUPD;
                // envPath starts as STORE_DEVUPD, and the two comparisons here may replace it.
                if (envStore == @"\upd.store")
                    envPath = WorkerConstants.STORE_UPD;
                if (envStore == @"\dev.store")
                    envPath = WorkerConstants.STORE_DEV;

                // The SAPCAR path uses FolderInformation in its original case, not vmPath. It is
                // converted to a NAS path before the existence test.
                var sapCarPath = @"" + dataStoreFolderPDto.FolderInformation + @"\" + envPath + @"\sapcar.exe";
                dataStoreFolderPDto.VMContainsSapCar = File.Exists(Utils.ConvertUncPathToNasPath(sapCarPath));

                //Find SapInst
                var prodPath = dataStoreFolderPDto.FolderInformation + @"\" + WorkerConstants.STORE_PRODUCTION;
                // VMContainsSapInst is assigned only when the production directory exists;
                // otherwise the flag keeps its incoming value.
                if (Directory.Exists(Utils.ConvertUncPathToNasPath(prodPath)))
                {
                    var sapInstPath = prodPath + @"\sapinst.exe";
                    dataStoreFolderPDto.VMContainsSapInst = File.Exists(Utils.ConvertUncPathToNasPath(sapInstPath));
                }

                //Find Backup
                var backupRter = vmPath + @"\" + WorkerConstants.STORE_BACKUP;
                // Each of the three backup flags is set true or false from its file's existence,
                // but only when the backup directory exists.
                if (Directory.Exists(Utils.ConvertUncPathToNasPath(backupRter)))
                {
                    var rterEvoFile = backupRter + @"\" + WorkerConstants.BCK_AIX_RTER_EVO;
                    dataStoreFolderPDto.VMContainsPreRterEvo = File.Exists(Utils.ConvertUncPathToNasPath(rterEvoFile));

                    var rterSlzFile = backupRter + @"\" + WorkerConstants.BCK_AIX_RTER_SLZ;
                    dataStoreFolderPDto.VMContainsPreRterSlz = File.Exists(Utils.ConvertUncPathToNasPath(rterSlzFile));

                    var rterBckNativoFile = backupRter + @"\" + WorkerConstants.BCK_AIX_RTER_NATIVO;
                    dataStoreFolderPDto.VMContainsPreRterNativo =
                        File.Exists(Utils.ConvertUncPathToNasPath(rterBckNativoFile));
                }

                //Find Version Tag
                var versionFile = vmPath + @"\" + WorkerConstants.VERSION_RTER_FILE;
                // The version and PAS spine flags are only ever set to true here, never reset to
                // false.
                if (File.Exists(Utils.ConvertUncPathToNasPath(versionFile)))
                {
                    dataStoreFolderPDto.VMContainsRurupuVersion = true;
                }

                var pasSpine = vmPath + @"\" + WorkerConstants.PAS_SPINE_FILE;
                if (File.Exists(Utils.ConvertUncPathToNasPath(pasSpine)))
                {
                    dataStoreFolderPDto.VMContainsPasSpineVersion = true;
                }
            }

            // Linux and RHEL folders get a Mom_Dump subfolder. It is created if absent, so this
            // read-style call can add a directory on the NAS.
            if (osVersion.ToLower().Contains("linux") || osVersion.Contains("rhel"))
            {
                //Generate Dump Folder

                var momDumpFolder = dataStoreFolderPDto.FolderInformation + @"\Mom_Dump";
                var momDumpFolderNas = Utils.ConvertUncPathToNasPath(momDumpFolder);
                if (!Directory.Exists(momDumpFolderNas))
                    Directory.CreateDirectory(momDumpFolderNas);

                var momFile = momDumpFolder + @"\momstatus.log";
                var momFileNas = Utils.ConvertUncPathToNasPath(momFile);
                // VMContainsMom reflects whether momstatus.log exists inside Mom_Dump.
                dataStoreFolderPDto.VMContainsMom = File.Exists(momFileNas);
            }


            return dataStoreFolderPDto;
        }


        /// <summary>
        /// Copies the OS VHD to production. It gathers the five size values from the request into
        /// an OperatingSystemSizes and passes them to the VHD client, then reports that client's
        /// code and message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto CopyVhd(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "CopyVhd";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };

            var statusCopyOsVhd = hyperVVhdClient.CopyVhdToProduction(new OperatingSystemSizes
            {
                OsDriveSize = virtualMachinePDto.OsDriveSize,
                WimFeatureSize = virtualMachinePDto.OsWimFeatureSize,
                WimSize = virtualMachinePDto.OsWimSize,
                OsVhdSize = virtualMachinePDto.OsVhdSize,
                OsMinVhdSize = virtualMachinePDto.OsMinVhdSize
            });

            return new VirtualMachineOperationsStatusPDto
            {
                ReturnCode = statusCopyOsVhd.ReturnCode,
                StatusMessage = statusCopyOsVhd.StatusMessage
            };
        }


        /// <summary>
        /// Copies the VHD for the requested OS VHD version to the host and reports the IP address
        /// read from the VHD file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ValidateVhdMinSize(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "ValidateVhdMinSize";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            // With no OsVhdVersion there is nothing to copy, so Success with an empty message is
            // returned after the gates.
            if (string.IsNullOrEmpty(virtualMachinePDto.OsVhdVersion))
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Success, ReturnMessage = ""};

            var statusValidate = hyperVVhdClient.CopyVhdOsVersionToHost(virtualMachinePDto.OsVhdVersion);

            // The IP is read whatever the copy result was, and is returned in MyIpAdd next to the
            // copy's code and message.
            var myIpAdd = hyperVVhdClient.GetIpAddressFromVhdFile();
            return new StatusPDto
            {
                ReturnCode = statusValidate.ReturnCode,
                ReturnMessage = statusValidate.StatusMessage,
                MyIpAdd = myIpAdd
            };
        }


        /// <summary>
        /// Grows a VM's virtual disk. Only the server and PowerShell gates run; the VM connect step
        /// is left to ExpandVirtualHardDisk, which receives the full DTO and whose result is
        /// returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto ExpandVirtualHardDisk(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "ExpandVirtualHardDisk";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };

            return hyperVBase.ExpandVirtualHardDisk(virtualMachinePDto);
        }


        /// <summary>
        /// Checks that a host is reachable using ping and then network tests. It does not stop at
        /// the first failure, so the returned message reflects the last check that failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckConnection(VirtualizationServerPDto serverPDto)
        {
            var status = new StatusPDto();

            // Only the server name is set; the credentials in serverPDto are not used by any probe
            // here.
            var hyperVBase = new HyperVBase {ServerName = serverPDto.ServerName};
            // A failed ping marks Failure but the method continues. For the local host it returns
            // right after, still carrying the ping failure.
            if (!hyperVBase.Ping(serverPDto.ServerName))
            {
                status.ReturnCode = HyperVStates.ReturnCode.Failure;
                status.ReturnMessage = "Unable to ping to [" + serverPDto.ServerName + "]";
            }

            // Only the server name is lowercased before the comparison with LOCALHOSTNAME, and no
            // domain suffix is added, unlike ConfirmCommunication.
            if (serverPDto.ServerName.ToLower() == WorkerConstants.LOCALHOSTNAME)
                return status;

            // NetTest runs only when TestNetConnection fails, and Failure is set only when both
            // fail. For example, a failed ping followed by a passing TestNetConnection still
            // returns "Unable to ping"; a failed ping followed by two failed tests returns "Unable
            // to connect".
            if (!hyperVBase.TestNetConnection(serverPDto.ServerName))
            {
                if (!hyperVBase.NetTest(serverPDto.ServerName))
                {
                    status.ReturnCode = HyperVStates.ReturnCode.Failure;
                    status.ReturnMessage = "Unable to connect to [" + serverPDto.ServerName + "]";
                }
            }

            return status;
        }


        /// <summary>
        /// Waits for every job ID on the DTO, checks each for errors, and then optimizes the
        /// virtual disks when the VM's action state includes AttachStorageVhdx.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckJobStatus(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "CheckJobStatus";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            // An empty job list means Success without any connection. JobIds itself must not be
            // null, because Count is read first.
            if (virtualMachinePDto.JobIds.Count <= 0)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Success};

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName);


            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};
            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            // Jobs are handled in list order. The first job whose error check fails ends the loop,
            // and later jobs are neither waited for nor checked.
            foreach (var jobId in virtualMachinePDto.JobIds)
            {
                // Each wait is bounded by the JOB_EXECUTION_TIMEOUT constant. The wait result is
                // not tested itself; only CheckJobError decides failure.
                var waitStatus = hyperVBase.WaitForJobToFinish(jobId, WorkerConstants.JOB_EXECUTION_TIMEOUT);
                var status1 = hyperVBase.CheckJobError(jobId, virtualMachinePDto);
                // On failure the message comes from the wait result, not from the error check.
                if (status1.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new StatusPDto
                        {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = waitStatus.StatusMessage};
            }

            // A flag test: if VmActionState holds AttachStorageVhdx along with other bits, masking
            // leaves exactly that flag, so the optimize step runs.
            if ((virtualMachinePDto.VmActionState & ActionStatus.AttachStorageVhdx) == ActionStatus.AttachStorageVhdx)
            {
                var status2 = hyperVVhdClient.OptimizeVirtualHardDisks(virtualMachinePDto);
                if (status2.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new StatusPDto
                        {ReturnCode = status2.ReturnCode, ReturnMessage = status2.StatusMessage};
            }

            return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Success};
        }


        /// <summary>
        /// Finds the state of a VM by SapId. It lists the host's machines, keeps those whose names
        /// contain the SapId, and returns the state of the first one it can connect to and read.
        /// Any gate failure, or no usable match, gives Unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineState GetVirtualMachineCurrentState(VirtualMachinePDto virtualMachinePDto)
        {
            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return VirtualMachineState.Unknown;
            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return VirtualMachineState.Unknown;
            // The match is a case-insensitive substring test. SapId "ab1" matches both "VM-AB1-01"
            // and "xab12", so the first usable machine in list order wins.
            var affectedMachines = hyperVBase.ListVirtualMachines().Where(machine =>
                machine.MachineName.ToLower().Contains(virtualMachinePDto.SapId.ToLower()));
            // Candidates that fail to connect or whose properties cannot be read are skipped
            // rather than ending the search.
            foreach (var machine in affectedMachines)
            {
                var affectedMachine = hyperVBase.ConnectToVirtualMachine(machine.MachineName);
                if (affectedMachine.Key == HyperVStates.ReturnCode.Failure)
                    continue;
                var machineInfo = hyperVBase.GetVirtualMachineProperties(machine.MachineName);
                if (machineInfo.Key == HyperVStates.ReturnCode.Failure)
                    continue;
                // The state returned is the VmState from the listing entry; the properties result
                // is used only as a pass/fail check.
                return machine.VmState;
            }

            return VirtualMachineState.Unknown;
        }


        /// <summary>
        /// Lists the host's data stores after the connect gate only. A failed connection returns an
        /// empty DataStoreListPDto with no status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataStoreListPDto ListDataStores(VirtualizationServerPDto serverPDto)
        {
            const string functionName = "ListDataStores";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Medium, GetHashCode());

            var hyperVBase = new HyperVBase
            {
                ServerName = serverPDto.ServerName,
                UserName = serverPDto.Credentials.UserName,
                PassWord = serverPDto.Credentials.Password
            };
            var oStatus = hyperVBase.ConnectToServer();
            if (oStatus.Key == HyperVStates.ReturnCode.Failure)
                return new DataStoreListPDto();
            return hyperVBase.ListDataStores();
        }


        /// <summary>
        /// Lists the host's virtual switches the same way as ListDataStores, returning an empty
        /// list DTO if the connection fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualSwitchListPDto ListVirtualSwitches(VirtualizationServerPDto serverPDto)
        {
            const string functionName = "ListVirtualSwitches";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Medium, GetHashCode());

            var hyperVBase = new HyperVBase
            {
                ServerName = serverPDto.ServerName,
                UserName = serverPDto.Credentials.UserName,
                PassWord = serverPDto.Credentials.Password
            };
            var oStatus = hyperVBase.ConnectToServer();
            if (oStatus.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualSwitchListPDto();
            return hyperVBase.ListVirtualSwitches();
        }


        /// <summary>
        /// Applies the VLAN from the VM's device settings to its network adapter after the server,
        /// PowerShell and VM gates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetVLanId(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "SetVLanId";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Minimal, GetHashCode());


            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};


            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            // A missing Vlan is filled in on the caller's DTO with VlamId 101, so the caller sees
            // that value after the call returns.
            if (virtualMachinePDto.IpInformations.Device.Vlan == null)
            {
                virtualMachinePDto.IpInformations.Device.Vlan = new Vlan()
                {
                    VlamId = 101
                };

            }

            var vLanResult = hyperVBase.SetVLanId(virtualMachinePDto);
            // Any code other than Failure from SetVLanId is reported as Success, and its message
            // is dropped in that case.
            var vLanStatus = vLanResult.ReturnCode == HyperVStates.ReturnCode.Failure
                ? new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = vLanResult.StatusMessage}
                    : new StatusPDto
                    { ReturnCode = HyperVStates.ReturnCode.Success };

            return vLanStatus;
        }


        /// <summary>
        /// Lists the top-level folders inside a VM. It connects to the host and the VM, with no
        /// PowerShell step, then logs in to the guest before the VHD client reads the folders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FileFoldersPDto GetRootFolders(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "GetRootFolders";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Minimal, GetHashCode());


            var fileFoldersPDto = new FileFoldersPDto();

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName);


            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
            {
                fileFoldersPDto.Status = HyperVStates.ReturnCode.Failure;
                fileFoldersPDto.StatusMessage = status.Value;
                return fileFoldersPDto;
            }

            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
            {
                fileFoldersPDto.Status = HyperVStates.ReturnCode.Failure;
                fileFoldersPDto.StatusMessage = status.Value;
                return fileFoldersPDto;
            }

            // The guest login must succeed before the folder query runs; its Status and
            // StatusMessage are copied into the returned DTO on failure.
            var loginStatus = hyperVBase.LoginToServer(virtualMachinePDto.MachineName, virtualMachinePDto);
            if (loginStatus.Status == HyperVStates.ReturnCode.Failure)
            {
                fileFoldersPDto.Status = HyperVStates.ReturnCode.Failure;
                fileFoldersPDto.StatusMessage = loginStatus.StatusMessage;
                return fileFoldersPDto;
            }

            var queryStatus = hyperVVhdClient.GetRootFolders();
            return queryStatus;
        }


        /// <summary>
        /// Lists the contents of one folder inside a VM. It connects to the host and the VM without
        /// the PowerShell or login steps, and the VHD client's result is returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FileFoldersPDto GetSubFolderStructure(VirtualMachinePDto virtualMachinePDto,
            FileFolderPDto fileFolderPDto)
        {
            const string functionName = "GetSubFolderStructure";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Minimal, GetHashCode());


            var fileFoldersPDto = new FileFoldersPDto();

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var hyperVVhdClient = new HyperVVhdClient(virtualMachinePDto.OsVersion, hyperVBase,
                WorkerConstants.NAS12Drive,
                WorkerConstants.NAS12InstallFolder, virtualMachinePDto.Vsphere.ServerName);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
            {
                fileFoldersPDto.Status = HyperVStates.ReturnCode.Failure;
                fileFoldersPDto.StatusMessage = status.Value;
                return fileFoldersPDto;
            }

            status = hyperVBase.ConnectToVirtualMachine(virtualMachinePDto.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
            {
                fileFoldersPDto.Status = HyperVStates.ReturnCode.Failure;
                fileFoldersPDto.StatusMessage = status.Value;
                return fileFoldersPDto;
            }

            // The folder always ends in one backslash: "C:\Temp" becomes "C:\Temp\" and "C:\"
            // stays unchanged. CurrentFolder must be non-empty, since Substring at index -1
            // throws.
            var fileQuery = fileFolderPDto.CurrentFolder.Substring(fileFolderPDto.CurrentFolder.Length - 1, 1) == "\\"
                ? fileFolderPDto.CurrentFolder
                : fileFolderPDto.CurrentFolder + "\\";
            var queryStatus = hyperVVhdClient.GetSubFolderStructure(fileQuery, virtualMachinePDto);

            return queryStatus;
        }


        /// <summary>
        /// Reverts a VM to the snapshot in VmSnapshot after the server and PowerShell gates;
        /// RevertToSnapshot's result is returned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineOperationsStatusPDto ApplyVirtualMachineSnapshot(
            VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "ApplyVirtualMachineSnapshot";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = status.Value
                };

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineOperationsStatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    StatusMessage = statusPWsh.StatusMessage
                };

            return hyperVBase.RevertToSnapshot(virtualMachinePDto, virtualMachinePDto.VmSnapshot);
        }


        /// <summary>
        /// Takes a snapshot of the VM. A failed gate returns a fresh VirtualMachineSnapshot with Ok
        /// set to false and nothing else filled in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineSnapshot CreateVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "CreateVirtualMachineSnapshot";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var newSnapshot = new VirtualMachineSnapshot();
            


            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
            {
                newSnapshot.Ok = false;
                return newSnapshot;
            }

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
            {
                newSnapshot.Ok = false;
                return newSnapshot;
            }

            // On success the snapshot object comes wholly from CreateSnapshot; newSnapshot is used
            // only for the failure paths.
            return hyperVBase.CreateSnapshot(virtualMachinePDto);
        }
        

        /// <summary>
        /// Deletes the snapshot named in VmSnapshot after the server and PowerShell gates,
        /// returning DeleteSnapshot's status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteVirtualMachineSnapshot(VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "DeleteVirtualMachineSnapshot";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            return hyperVBase.DeleteSnapshot(virtualMachinePDto, virtualMachinePDto.VmSnapshot);
        }


        /// <summary>
        /// Lists a VM's snapshots. Gate failures return an empty list DTO with no status or
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VirtualMachineSnapshotsListPDto ListVirtualMachineSnapshots(
            VirtualMachinePDto virtualMachinePDto)
        {
            const string functionName = "ListVirtualMachineSnapshots";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());


            var hyperVBase = new HyperVBase(virtualMachinePDto.Vsphere.Credentials,
                virtualMachinePDto.Vsphere.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineSnapshotsListPDto();

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VirtualMachineSnapshotsListPDto();

            return hyperVBase.ListSnapShotsWmi(virtualMachinePDto);
        }


        /// <summary>
        /// Adds an IP address to a running VM. Windows guests are changed through the VHD client;
        /// other guests receive the address as KVP data and the method waits for the guest's
        /// feedback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddIpAddress(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo)
        {
            const string functionName = "AddIpAddress";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualizationServerPDto.Credentials,
                virtualizationServerPDto.ServerName);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            status = hyperVBase.ConnectToVirtualMachine(guestOsInfo.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            // The request fields are reshaped into IpInformationsPDto. ipAddressesPDto.Vlan must
            // be non-null because its VlamId is read.
            var ipAddress = new IpInformationsPDto
            {
                Device = new DeviceIp
                {
                    Ip = ipAddressesPDto.IpAddress,
                    Mask = ipAddressesPDto.IpAddressMask,
                    MacAddress = ipAddressesPDto.VmMacAddress,
                    Vlan = new Vlan
                    {
                        VlamId = ipAddressesPDto.Vlan.VlamId
                    }
                },
                Gateway = ipAddressesPDto.IpAddressGateway
            };


            // This VM DTO carries only the IP settings, the machine name and the guest OS, so
            // later steps must not depend on other fields.
            var virtualVmComplete = new VirtualMachinePDto
            {
                IpInformations = ipAddress,
                MachineName = guestOsInfo.MachineName,
                GuestOs = guestOsInfo
            };

            if (guestOsInfo.Platform == PlatformWindowsLinux.Windows)
            {
                // The VHD client gets a null OS version and shares this HyperVBase, which already
                // holds the VM connection.
                var hyperVVhdClient = new HyperVVhdClient(null, hyperVBase);
                var ipStatus = hyperVVhdClient.ChangeIpAddress(virtualVmComplete);
                if (ipStatus.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new StatusPDto
                    {
                        ReturnCode = HyperVStates.ReturnCode.Failure,
                        ReturnMessage = ipStatus.ReturnMessage
                    };
            }
            else
            {
                // The same minimal DTO is passed in both parameters.
                var status1 = hyperVBase.TransferKvpData(virtualVmComplete, virtualVmComplete);

                if (status1.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new StatusPDto
                    {
                        ReturnCode = HyperVStates.ReturnCode.Failure,
                        ReturnMessage = status1.ReturnMessage
                    };

                // For non-Windows guests the wait result is returned directly, including its own
                // code and message.
                var status2 = hyperVBase.WaitForKvpDataFeedback(virtualVmComplete, virtualVmComplete);
                return status2;
            }

            // Windows guests that pass reach here and get a default-constructed status.
            return new StatusPDto();
        }


        /// <summary>
        /// Removes an IP address from a VM, mirroring AddIpAddress. Windows guests use the VHD
        /// client's DeleteIpAddress; other guests receive KVP data with the third argument true,
        /// followed by the same feedback wait.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteIpAddress(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo)
        {
            const string functionName = "DeleteIpAddress";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualizationServerPDto.Credentials,
                virtualizationServerPDto.ServerName);

            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            status = hyperVBase.ConnectToVirtualMachine(guestOsInfo.MachineName);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};

            var ipAddress = new IpInformationsPDto
            {
                Device = new DeviceIp
                {
                    Ip = ipAddressesPDto.IpAddress,
                    Mask = ipAddressesPDto.IpAddressMask,
                    MacAddress = ipAddressesPDto.VmMacAddress,
                    Vlan = new Vlan
                    {
                        VlamId = ipAddressesPDto.Vlan.VlamId
                    }
                },
                Gateway = ipAddressesPDto.IpAddressGateway
            };


            var virtualVmComplete = new VirtualMachinePDto
            {
                IpInformations = ipAddress,
                MachineName = guestOsInfo.MachineName,
                GuestOs = guestOsInfo
            };

            if (guestOsInfo.Platform == PlatformWindowsLinux.Windows)
            {
                var hyperVVhdClient = new HyperVVhdClient(null, hyperVBase);
                var ipStatus = hyperVVhdClient.DeleteIpAddress(virtualVmComplete);
                if (ipStatus.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new StatusPDto
                    {
                        ReturnCode = HyperVStates.ReturnCode.Failure,
                        ReturnMessage = ipStatus.ReturnMessage
                    };
            }
            else
            {
                // This true argument is the only difference from the KVP call in AddIpAddress.
                var status1 = hyperVBase.TransferKvpData(virtualVmComplete, virtualVmComplete, true);

                if (status1.ReturnCode == HyperVStates.ReturnCode.Failure)
                    return new StatusPDto
                    {
                        ReturnCode = HyperVStates.ReturnCode.Failure,
                        ReturnMessage = status1.ReturnMessage
                    };

                var status2 = hyperVBase.WaitForKvpDataFeedback(virtualVmComplete, virtualVmComplete);
                return status2;
            }

            return new StatusPDto();
        }


        /// <summary>
        /// Reads a VM's IP addresses. virtualMachineId is used both to connect to the VM and to
        /// query it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VmIpAddressesPDto GetIpAddresses(VirtualizationServerPDto virtualizationServerPDto,
            string virtualMachineId)
        {
            const string functionName = "GetIpAddresses";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(virtualizationServerPDto.Credentials,
                virtualizationServerPDto.ServerName);

            var status = hyperVBase.ConnectToServer();
            // Failures return only a Failure code, with no message describing which gate failed.
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VmIpAddressesPDto {ReturnCode = HyperVStates.ReturnCode.Failure};

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new VmIpAddressesPDto {ReturnCode = HyperVStates.ReturnCode.Failure};

            status = hyperVBase.ConnectToVirtualMachine(virtualMachineId);
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new VmIpAddressesPDto {ReturnCode = HyperVStates.ReturnCode.Failure};


            return hyperVBase.GetVmIpAddress(virtualMachineId);
        }


        /// <summary>
        /// Turns on resource metering for the VM named in the request after the server and
        /// PowerShell gates, with no separate VM connect step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto EnableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            const string functionName = "EnableResourceMetering";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(vmMeteringPDto.VirtualizationServer.Credentials,
                vmMeteringPDto.VirtualizationServer.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    ReturnMessage = status.Value
                };
            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                {
                    ReturnCode = HyperVStates.ReturnCode.Failure,
                    ReturnMessage = statusPWsh.StatusMessage
                };
            return hyperVBase.EnableResourceMetering(vmMeteringPDto.VirtualMachine.MachineName);
        }


        /// <summary>
        /// Turns metering off in the same way as EnableResourceMetering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DisableResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            const string functionName = "DisableResourceMetering";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(vmMeteringPDto.VirtualizationServer.Credentials,
                vmMeteringPDto.VirtualizationServer.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};
            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};
            return hyperVBase.DisableResourceMetering(vmMeteringPDto.VirtualMachine.MachineName);
        }


        /// <summary>
        /// Resets the metering counters in the same way as EnableResourceMetering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ResetResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            const string functionName = "ResetResourceMetering";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            var hyperVBase = new HyperVBase(vmMeteringPDto.VirtualizationServer.Credentials,
                vmMeteringPDto.VirtualizationServer.ServerName);
            var status = hyperVBase.ConnectToServer();
            if (status.Key == HyperVStates.ReturnCode.Failure)
                return new StatusPDto {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = status.Value};
            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
                return new StatusPDto
                    {ReturnCode = HyperVStates.ReturnCode.Failure, ReturnMessage = statusPWsh.StatusMessage};

            return hyperVBase.ResetResourceMetering(vmMeteringPDto.VirtualMachine.MachineName);
        }
        

        /// <summary>
        /// Reads the metered resource figures for the VM after the server and PowerShell gates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override VmResourceStatsPDto CalculateResourceMetering(VmMeteringPDto vmMeteringPDto)
        {
            const string functionName = "CalculateResourceMetering";
            Logger.Log(LogMessageType.Warning, functionName, LoggingLevel.Detailed, GetHashCode());

            // This object is returned only on a gate failure; on success the result comes wholly
            // from HyperVBase.CalculateResourceMetering.
            var status = new VmResourceStatsPDto();
            var hyperVBase = new HyperVBase(vmMeteringPDto.VirtualizationServer.Credentials,
                vmMeteringPDto.VirtualizationServer.ServerName);

            var oStatus = hyperVBase.ConnectToServer();
            if (oStatus.Key == HyperVStates.ReturnCode.Failure)
            {
                status.ReturnCode = HyperVStates.ReturnCode.Failure;
                status.StatusMessage = oStatus.Value;
                return status;
            }

            var statusPWsh = hyperVBase.CreatePowerShellObject();
            if (statusPWsh.ReturnCode == HyperVStates.ReturnCode.Failure)
            {
                status.ReturnCode = HyperVStates.ReturnCode.Failure;
                status.StatusMessage = statusPWsh.StatusMessage;
                return status;
            }

            return hyperVBase.CalculateResourceMetering(vmMeteringPDto.VirtualMachine.MachineName);
        }


        /// <summary>
        /// Returns a default-constructed status without contacting any host.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ChangeVmMacAddress(VmMacAddressPDto vmMacAddressPDto)
        {
            return new StatusPDto();
        }


        /// <summary>
        /// Parameterless constructor with no setup, since every operation builds its own
        /// HyperVBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HyperV()
        {
        }
    }
}
