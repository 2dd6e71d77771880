using System;
using System.IO;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Virtualization;
using BRARENEX.Worker.Virtualization.Interface;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// Virtual machines on VMware (016) against the Vim25Api stand-in, seeded from its vcenter.xml (datacenter dc1,
    /// datastore1, the template win2019-template): once over SOAP through the running program, then through the
    /// factory in this process.
    /// </summary>
    [Collection("program")]
    public class VirtualizationTests
    {
        /// <summary>
        /// The SOAP client, used only by MachinesOverSoap.
        /// </summary>
        readonly IVirtualizationServerService soap;

        public VirtualizationTests(ProgramFixture fixture) => soap = fixture.Host.Open<IVirtualizationServerService>("VirtualizationServerService");

        /// <summary>
        /// version defaults to 67 and password to the right vCenter password; the tests also use 65
        /// and a wrong password.
        /// </summary>
        static VirtualizationServerPDto Server(int version = 67, string password = "Vcenter-Pass1")
        {
            return new VirtualizationServerPDto { Type = "vmware", Version = version, APIUrl = "https://127.0.0.1/sdk", AuthUser = "administrator@vsphere.local", AuthPass = password, DataCenter = "dc1" };
        }

        static VirtualMachinePDto Vm(string name, int version = 67)
        {
            // AddIpAddress and DeleteIpAddress receive only the server and this guest info, so the
            // name here is the only machine name those calls get.
            return new VirtualMachinePDto { Name = name, VirtualizationServer = Server(version), GuestOSInfo = new VirtualMachineGuestOS { VirtualMachineName = name } };
        }

        /// <summary>
        /// "vm-" plus the first 8 hex digits of a new GUID.
        /// </summary>
        static string NewName() => "vm-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Builds a fresh backend on every call, so no backend state carries over between calls.
        /// </summary>
        static VirtualizationBase Backend() => VirtualizationServiceFactory.CreateVirtulizationServerObject("vmware");

        /// <summary>
        /// Clones from the template named in SourceVHDPath and fails the test unless creation
        /// succeeds. The returned DTO is then passed to every later call.
        /// </summary>
        static VirtualMachinePDto Created(int version = 67)
        {
            var vm = Vm(NewName(), version);
            vm.SourceVHDPath = "win2019-template";
            var status = Backend().CreateVirtualMachine(vm);
            Assert.True(status.IsSuccess, status.ErrorDesc);
            return vm;
        }

        [Fact]
        public void MachinesOverSoap()
        {
            var connected = soap.CheckConnection(Server());
            Assert.True(connected.IsSuccess, connected.ErrorDesc);
            var first = Vm(NewName());
            var second = Vm(NewName());
            // Both machines are cloned from the template, but only first is given 2048 MB of RAM.
            first.SourceVHDPath = second.SourceVHDPath = "win2019-template";
            first.RamSize = 2048;
            var created = soap.CreateVirtualMachine(first);
            Assert.True(created.IsSuccess, created.ErrorDesc);
            var createdSecond = soap.CreateVirtualMachine(second);
            Assert.True(createdSecond.IsSuccess, createdSecond.ErrorDesc);
            var names = soap.ListVirtualMachines(Server()).VirtualMachines.Select(m => m.Name).ToList();
            Assert.Contains(first.Name, names);
            Assert.Contains(second.Name, names);
            // The template itself is not listed among the machines.
            Assert.DoesNotContain("win2019-template", names);

            var started = soap.StartVirtualMachine(first);
            Assert.True(started.IsSuccess, started.ErrorDesc);
            // The state is read only after WaitForMachineStart has succeeded.
            var up = soap.WaitForMachineStart(first);
            Assert.True(up.IsSuccess, up.ErrorDesc);
            Assert.Equal(VirtualMachineState.Started, soap.GetVirtualMachineCurrentState(first));
            // Settings are read by the MachineGuid returned from creation rather than by name.
            var settings = soap.GetVMSettings(new VirtualMachinePDto { ID = created.MachineGuid, VirtualizationServer = Server() });
            Assert.Equal(first.Name, settings.Name);
            Assert.Equal(2048, settings.RamSize);

            var ip = new VmIpAddressesPDto { IpAddress = "192.0.2.10", IpAddressMask = "255.255.255.0", IpAddressGateway = "192.0.2.1" };
            var added = soap.AddIpAddress(Server(), ip, first.GuestOSInfo);
            Assert.True(added.IsSuccess, added.ErrorDesc);
            // Here GetIpAddresses takes the machine guid from creation, whereas the direct-backend
            // test passes the machine name.
            Assert.Contains("192.0.2.10", soap.GetIpAddresses(Server(), created.MachineGuid).IpAddresses.Select(a => a.IpAddress));
            var off = soap.PowerOffVirtualMachine(first);
            Assert.True(off.IsSuccess, off.ErrorDesc);
            // Only second is deleted; first is powered off but kept, so its folder can still be
            // listed below.
            var deleted = soap.DeleteVirtualMachine(second);
            Assert.True(deleted.IsSuccess, deleted.ErrorDesc);
            Assert.DoesNotContain(second.Name, soap.ListVirtualMachines(Server()).VirtualMachines.Select(m => m.Name));

            Assert.Contains("datastore1", soap.ListDataStores(Server()).DataStores.Select(d => d.Name));
            var roots = soap.GetRootFolders(new VirtualMachinePDto { VirtualizationServer = Server() }).FileFolders;
            // Root folders carry datastore paths of the form "[datastore1] name" as SourcePath.
            // The deleted machine has no folder left.
            Assert.Contains("[datastore1] " + first.Name, roots.Select(f => f.SourcePath));
            Assert.DoesNotContain(second.Name, roots.Select(f => f.Name));
            // Listing the folder of first shows its .vmx file.
            var files = soap.GetSubFolderStructure(new VirtualMachinePDto { VirtualizationServer = Server() }, new FileFolderPDto { CurrentFolder = "[datastore1] " + first.Name }).FileFolders;
            Assert.Contains(first.Name + ".vmx", files.Select(f => f.Name));
        }

        [Fact]
        public void FactoryChoosesTheBackEndByTypeAndVersion()
        {
            // Both "VMware" and "vmware" produce VMWare, while "hyperv" throws exactly
            // System.Exception, since Assert.Throws does not accept subclasses.
            Assert.IsType<VMWare>(VirtualizationServiceFactory.CreateVirtulizationServerObject("VMware"));
            Assert.Throws<Exception>(() => VirtualizationServiceFactory.CreateVirtulizationServerObject("hyperv"));
            // Versions 0 and 65 give VMWareEsxi, and 67 and 80 give VmWareEsxi67Plus.
            Assert.IsType<VMWareEsxi>(VMWareFactory.Create(0));
            Assert.IsType<VMWareEsxi>(VMWareFactory.Create(65));
            Assert.IsType<VmWareEsxi67Plus>(VMWareFactory.Create(67));
            Assert.IsType<VmWareEsxi67Plus>(VMWareFactory.Create(80));
        }

        [Fact]
        public void PowerStateFollowsStartPauseResumeAndPowerOff()
        {
            var vm = Created();
            var backend = Backend();
            // A cloned machine starts Off, so pausing it before it is started fails.
            Assert.Equal(VirtualMachineState.Off, backend.GetVirtualMachineCurrentState(vm));
            Assert.False(backend.PauseVirtualMachine(vm).IsSuccess);
            Assert.True(backend.StartVirtualMachine(vm).IsSuccess);
            Assert.Equal(VirtualMachineState.Started, backend.GetVirtualMachineCurrentState(vm));
            Assert.True(backend.PauseVirtualMachine(vm).IsSuccess);
            Assert.Equal(VirtualMachineState.Paused, backend.GetVirtualMachineCurrentState(vm));
            // While the machine is paused, ConfirmCommunication fails.
            Assert.False(backend.ConfirmCommunication(vm).IsSuccess);
            Assert.True(backend.ResumeVirtualMachine(vm).IsSuccess);
            // Restarting after a resume leaves the machine Started, while restarting it once it is
            // Off fails, as checked further down.
            Assert.True(backend.RestartVirtualMachine(vm).IsSuccess);
            Assert.Equal(VirtualMachineState.Started, backend.GetVirtualMachineCurrentState(vm));
            Assert.True(backend.PowerOffVirtualMachine(vm).IsSuccess);
            Assert.Equal(VirtualMachineState.Off, backend.GetVirtualMachineCurrentState(vm));
            Assert.False(backend.RestartVirtualMachine(vm).IsSuccess);
            // Starting a machine that was never created gives the ErrorCode "NotFound".
            Assert.Equal("NotFound", backend.StartVirtualMachine(Vm(NewName())).ErrorCode);
        }

        [Fact]
        public void AppliedSnapshotBringsBackMemoryAndState()
        {
            var vm = Created();
            var backend = Backend();
            backend.StartVirtualMachine(vm);
            // A SnapshotId is set before the create call; apply and delete then use the
            // snapshot.Id that the create call returns.
            vm.SnapshotId = "before";
            var snapshot = backend.CreateVirtualMachineSnapshot(vm);
            Assert.True(snapshot.IsSuccess, snapshot.ErrorDesc);
            // The RAM is raised to 8192 while the machine runs, and the machine is then powered
            // off. Applying the snapshot brings back 4096, the clone's RAM when the snapshot was
            // taken, along with the Started state.
            vm.RamSize = 8192;
            Assert.True(backend.UpdateVirtualMachine(vm).IsSuccess);
            backend.PowerOffVirtualMachine(vm);
            Assert.Equal(8192, backend.GetVMSettings(vm).RamSize);

            vm.SnapshotId = snapshot.Id;
            Assert.True(backend.ApplyVirtualMachineSnapshot(vm).IsSuccess);
            Assert.Equal(4096, backend.GetVMSettings(vm).RamSize);
            Assert.Equal(VirtualMachineState.Started, backend.GetVirtualMachineCurrentState(vm));
            Assert.True(backend.DeleteVirtualMachineSnapshot(vm).IsSuccess);
            Assert.Empty(backend.ListVirtualMachineSnapshots(vm).SnapShotsList);
            // Applying the snapshot after it has been deleted gives NotFound.
            Assert.Equal("NotFound", backend.ApplyVirtualMachineSnapshot(vm).ErrorCode);
        }

        [Theory]
        [InlineData(65)]
        [InlineData(67)]
        public void AddedIpAddressIsReadBackAndDeleted(int version)
        {
            var vm = Created(version);
            var backend = Backend();
            backend.StartVirtualMachine(vm);
            var server = Server(version);
            var ip = new VmIpAddressesPDto { IpAddress = "198.51.100." + version, IpAddressMask = "255.255.255.0" };
            Assert.True(backend.AddIpAddress(server, ip, vm.GuestOSInfo).IsSuccess);
            Assert.Equal(VirtualMachineState.Started, backend.GetVirtualMachineCurrentState(vm));
            // The second address is added without a mask.
            var second = new VmIpAddressesPDto { IpAddress = "198.51.100.200" };
            Assert.True(backend.AddIpAddress(server, second, vm.GuestOSInfo).IsSuccess);
            var ips = backend.GetIpAddresses(server, vm.Name).IpAddresses;
            // Both lists are sorted before the comparison, so the order returned by GetIpAddresses
            // does not matter.
            Assert.Equal(new[] { ip.IpAddress, "198.51.100.200" }.OrderBy(i => i), ips.Select(i => i.IpAddress).OrderBy(i => i));
            // The two addresses report different MAC addresses.
            Assert.NotEqual(ips[0].MACAddress, ips[1].MACAddress);

            Assert.True(backend.DeleteIpAddress(server, ip, vm.GuestOSInfo).IsSuccess);
            Assert.Equal(new[] { "198.51.100.200" }, backend.GetIpAddresses(server, vm.Name).IpAddresses.Select(i => i.IpAddress));
            // Deleting the same address a second time gives NotFound.
            Assert.Equal("NotFound", backend.DeleteIpAddress(server, ip, vm.GuestOSInfo).ErrorCode);
        }

        [Fact]
        public void AdministratorPasswordChangeChecksTheCurrentOne()
        {
            var vm = Created();
            var backend = Backend();
            backend.StartVirtualMachine(vm);
            // ChangePassword checks OldAuthUserPass against the current password of AuthUser. A
            // wrong value fails; the template's password succeeds and sets AdminPassword. After
            // that, the old password fails and the new one succeeds.
            vm.GuestOSInfo.AuthUser = "Administrator";
            vm.GuestOSInfo.OldAuthUserPass = "wrong";
            vm.AdminPassword = "New-Pass2";
            Assert.False(backend.ChangePassword(vm).IsSuccess);
            vm.GuestOSInfo.OldAuthUserPass = "Template-Pass1";
            var changed = backend.ChangePassword(vm);
            Assert.True(changed.IsSuccess, changed.ErrorDesc);
            Assert.False(backend.ChangePassword(vm).IsSuccess);
            vm.GuestOSInfo.OldAuthUserPass = "New-Pass2";
            Assert.True(backend.ChangePassword(vm).IsSuccess);
        }

        [Fact]
        public void UploadTemplateCopiesTheFileToTheDatastoreFolder()
        {
            // The temporary folder has a unique name, and the target's datastore1/iso subfolders
            // do not exist beforehand, so the upload has to create them.
            var dir = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "os.iso"), "iso");
            var input = new UploadOsTemplatePDto { Type = "vmware", SourcePath = Path.Combine(dir, "os.iso"), TargetPath = Path.Combine(dir, "datastore1", "iso", "os.iso") };
            Assert.True(Backend().UploadTemplate(input).IsSuccess);
            Assert.Equal("iso", File.ReadAllText(input.TargetPath));
            input.SourcePath = Path.Combine(dir, "missing.iso");
            // A source file that does not exist gives NotFound.
            Assert.Equal("NotFound", Backend().UploadTemplate(input).ErrorCode);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WrongPasswordFailsCheckConnection()
        {
            Assert.True(Backend().CheckConnection(Server()).IsSuccess);
            // A wrong password fails the check, with a message containing "incorrect user name or
            // password".
            var status = Backend().CheckConnection(Server(67, "wrong"));
            Assert.False(status.IsSuccess);
            Assert.Contains("incorrect user name or password", status.ErrorDesc);
        }
    }
}
