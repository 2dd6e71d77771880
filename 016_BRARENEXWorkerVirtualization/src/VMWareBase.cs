/*
 * Drives VMware vSphere through its SOAP API for the provisioning worker. Most public operations
 * hand a callback to Run, which connects (login, service content, datacenter lookup), lets the
 * callback fill the answer DTO, turns any exception into ErrorCode and ErrorDesc, and logs out in
 * its finally. The connection lives in protected fields that Connect sets and the helpers read, so
 * helpers work only inside such a callback or a method called from one. Long server actions return
 * tasks that Wait blocks on, and their ids go into LastJobId before the wait so that
 * CheckJobStatus can follow them. Guest settings (computer name, password, fixed addresses) are
 * applied through a single customization spec built by Customize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Services.Protocols;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using Vim25Api;

namespace BRARENEX.Worker.Virtualization
{
    /// <summary>
    /// The VMware back end VMWare hands each operation to: one call connects to the vCenter or ESXi host of the
    /// input (APIUrl, AuthUser, AuthPass; a certificate is accepted when it is valid or its thumbprint is one of
    /// FingerPrints), works in its datacenter (DataCenter, else the first) through Vim25Api's VimService, with
    /// ServiceUtilV25 for lookups and task waits, and logs out. Failures answer ErrorCode NotFound, NotSupported or
    /// Failed with the server's message in ErrorDesc.
    /// </summary>
    public abstract class VMWareBase
    {
        /// <summary>
        /// Set by Connect and read by the helpers below; Disconnect clears only this field, and the
        /// next Connect replaces all of them.
        /// </summary>
        protected VimService _service;
        /// <summary>
        /// The service content: its sessionManager, searchIndex, fileManager and rootFolder are the
        /// entry points the calls below use.
        /// </summary>
        protected ServiceContent _sic;
        protected ServiceUtilV25 _util;
        /// <summary>
        /// The datacenter every lookup is confined to: FindVm's uuid search, vmFolder, the
        /// datastore and network lists, and the host folder behind ResourcePool.
        /// </summary>
        protected ManagedObjectReference _datacenter;

        /// <summary>How long a start or a guest shutdown is waited for.</summary>
        protected TimeSpan StartTimeout = TimeSpan.FromMinutes(5);

        protected VMWareBase()
        {
        }

        /// <summary>
        /// Thrown by the helpers to choose the answer's ErrorCode; its message becomes ErrorDesc.
        /// </summary>
        protected class VMWareFault : Exception
        {
            public string Code { get; private set; }
            public VMWareFault(string code, string message) : base(message) { Code = code; }
        }

        #region Connection and helpers

        /// <summary>
        /// The order matters: the service content must be read before Login because it names the
        /// session manager, and _util needs the logged-in service before the datacenter can be
        /// looked up.
        /// </summary>
        protected void Connect(VirtualizationServerPDto server)
        {
            if (server == null) throw new VMWareFault("Failed", "No virtualization server given");
            // Thumbprints may be written with colons and separated by commas, semicolons or
            // spaces, so "AB:CD, 12:34" gives "ABCD" and "1234". With no FingerPrints the list is
            // empty, and only a certificate without policy errors passes.
            var fingerPrints = (server.FingerPrints ?? "").Replace(":", "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The callback sits on ServicePointManager and so applies to the whole process rather
            // than to one connection. Each Connect replaces it with one that holds this server's
            // thumbprints, and it stays in place after Disconnect. Thumbprints are compared
            // ignoring case.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                errors == SslPolicyErrors.None || (certificate != null && fingerPrints.Contains(new X509Certificate2(certificate).Thumbprint, StringComparer.OrdinalIgnoreCase));
            // The cookie container keeps the session cookie that Login sets, so the later calls on
            // this VimService run in that logged-in session.
            _service = new VimService { Url = server.APIUrl, CookieContainer = new CookieContainer() };
            // The fixed ServiceInstance reference can be read before login, and its content gives
            // the managers used below.
            _sic = _service.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            // The null is the locale, which is left to the server.
            _service.Login(_sic.sessionManager, server.AuthUser, server.AuthPass, null);
            _util = new ServiceUtilV25(_service, _sic);
            _datacenter = _util.GetDecendentMoRef(_sic.rootFolder, "Datacenter", server.DataCenter);
            if (_datacenter == null) throw new VMWareFault("NotFound", "Datacenter " + server.DataCenter + " not found");
        }

        protected void Disconnect()
        {
            try
            {
                // Logout needs both the service and its content. A SOAP fault from it is
                // swallowed, so a failed logout does not replace the answer the work already
                // filled in.
                if (_service != null && _sic != null) _service.Logout(_sic.sessionManager);
            }
            catch (SoapException)
            {
            }
            _service = null;
        }

        /// <summary>Connects, runs the work and logs out; a failure fills ErrorCode and ErrorDesc of the answer.</summary>
        protected T Run<T>(VirtualizationServerPDto server, T result, Action<T> work) where T : StatusPDto
        {
            // Connect sits inside the try, so a login or datacenter failure is reported in the
            // answer like any failure of the work.
            try
            {
                Connect(server);
                work(result);
            }
            catch (Exception e)
            {
                // A VMWareFault keeps its own code. Any other exception, such as a SoapException
                // from the server or a failed cast here, is reported as Failed. Fields the work
                // set before failing, such as LastJobId or MachineGuid, stay in the answer.
                result.ErrorCode = (e as VMWareFault)?.Code ?? "Failed";
                result.ErrorDesc = e.Message;
            }
            finally
            {
                Disconnect();
            }
            // Returns the same object that was passed in, filled by the work or by the catch.
            return result;
        }

        /// <summary>A property's value, or null when the server has none.</summary>
        protected object Prop(ManagedObjectReference mor, string path)
        {
            // Reads one property path on one object. If any level of the answer is missing (no
            // content, no property set), the method gives null instead of throwing, and the
            // guest.* and snapshot reads count on that.
            var contents = _util.GetObjectProperties(null, mor, new[] { path });
            return contents == null || contents.Length == 0 || contents[0].propSet == null || contents[0].propSet.Length == 0 ? null : contents[0].propSet[0].val;
        }

        /// <summary>Waits for the task and answers its result; a failed task throws with the server's message.</summary>
        protected object Wait(ManagedObjectReference task)
        {
            // WaitForTask fills result with the task's result: the new machine of CreateVM_Task or
            // CloneVM_Task, the snapshot of CreateSnapshot_Task, or the results of a datastore
            // search.
            object result = null;
            var state = _util.WaitForTask(task, ref result);
            // The state comes back as a string and is compared with the enum's name. On failure
            // the error is read from the task itself, and when the task has none, the state's text
            // becomes the message.
            if (state != TaskInfoState.success.ToString())
                throw new VMWareFault("Failed", (Prop(task, "info.error") as LocalizedMethodFault)?.localizedMessage ?? state);
            return result;
        }

        /// <summary>
        /// Read from the server on every access; it is not cached.
        /// </summary>
        protected ManagedObjectReference VmFolder => (ManagedObjectReference)_util.GetDynamicProperty(_datacenter, "vmFolder");

        /// <summary>The machine by its id (the BIOS uuid), else by its name.</summary>
        protected ManagedObjectReference FindVm(string id, string name)
        {
            // The uuid is tried first, inside the datacenter and limited to machines, and the name
            // under vmFolder is the fallback. Example: an unknown id with a null name gives
            // "Virtual machine <id> not found", because the message uses the name only when there
            // is one.
            ManagedObjectReference vm = null;
            if (!string.IsNullOrEmpty(id)) vm = _service.FindByUuid(_sic.searchIndex, _datacenter, id, true);
            if (vm == null && !string.IsNullOrEmpty(name)) vm = _util.GetDecendentMoRef(VmFolder, "VirtualMachine", name);
            if (vm == null) throw new VMWareFault("NotFound", "Virtual machine " + (name ?? id) + " not found");
            return vm;
        }

        protected ManagedObjectReference FindVm(VirtualMachinePDto vm) => FindVm(vm.ID, vm.Name);

        /// <summary>
        /// Fetches the whole config on each call, one server round trip each time.
        /// </summary>
        protected VirtualMachineConfigInfo Config(ManagedObjectReference vm) => (VirtualMachineConfigInfo)_util.GetDynamicProperty(vm, "config");

        protected VirtualMachinePowerState PowerState(ManagedObjectReference vm) => (VirtualMachinePowerState)_util.GetDynamicProperty(vm, "runtime.powerState");

        /// <summary>
        /// Reads a datacenter property that holds references, such as "datastore" or "network".
        /// When it is missing the result is an empty array, so the Find methods end in NotFound
        /// instead of a null reference.
        /// </summary>
        protected ManagedObjectReference[] DatacenterList(string property) => (ManagedObjectReference[])Prop(_datacenter, property) ?? new ManagedObjectReference[0];

        protected ManagedObjectReference FindDatastore(string name)
        {
            var datastores = DatacenterList("datastore");
            // An empty name takes the first datastore the server lists. Otherwise the name must
            // match exactly, case included, and checking each candidate's name costs one more
            // server read.
            var datastore = string.IsNullOrEmpty(name) ? datastores.FirstOrDefault() : datastores.FirstOrDefault(d => (string)_util.GetDynamicProperty(d, "name") == name);
            if (datastore == null) throw new VMWareFault("NotFound", "Datastore " + name + " not found");
            return datastore;
        }

        protected ManagedObjectReference FindNetwork(string name)
        {
            var networks = DatacenterList("network");
            // Same rule as FindDatastore: an empty name gives the first network, otherwise an
            // exact, case-sensitive match.
            var network = string.IsNullOrEmpty(name) ? networks.FirstOrDefault() : networks.FirstOrDefault(n => (string)_util.GetDynamicProperty(n, "name") == name);
            if (network == null) throw new VMWareFault("NotFound", "Network " + name + " not found");
            return network;
        }

        protected ManagedObjectReference ResourcePool()
        {
            // Takes the pool of the first ComputeResource under the datacenter's host folder; both
            // create and clone place the machine there.
            var hostFolder = (ManagedObjectReference)_util.GetDynamicProperty(_datacenter, "hostFolder");
            return _util.GetMoRefProp(_util.GetFirstDecendentMoRef(hostFolder, "ComputeResource"), "resourcePool");
        }

        /// <summary>
        /// poweredOn maps to Started, suspended to Paused, and poweredOff or any other value to
        /// Off. StatePDto below keeps the same mapping for the DTO enum.
        /// </summary>
        protected static VirtualMachineState State(VirtualMachinePowerState state)
        {
            switch (state)
            {
                case VirtualMachinePowerState.poweredOn: return VirtualMachineState.Started;
                case VirtualMachinePowerState.suspended: return VirtualMachineState.Paused;
                default: return VirtualMachineState.Off;
            }
        }

        protected static VirtualMachineStatePDto StatePDto(VirtualMachinePowerState state)
        {
            return state == VirtualMachinePowerState.poweredOn ? VirtualMachineStatePDto.Started
                : state == VirtualMachinePowerState.suspended ? VirtualMachineStatePDto.Paused : VirtualMachineStatePDto.Off;
        }

        /// <summary>
        /// Example: "[ds1] web01/web01.vmx" gives "ds1". The path must start with '[' and hold ']';
        /// without ']' the length works out to -2 and Substring throws.
        /// </summary>
        protected static string DatastoreName(string datastorePath) => datastorePath.Substring(1, datastorePath.IndexOf(']') - 1);

        protected VirtualDisk FirstDisk(ManagedObjectReference vm)
        {
            // Takes the first disk in the config's device order, so on a machine with several
            // disks only this one is ever read or resized here.
            var disk = Config(vm).hardware.device.OfType<VirtualDisk>().FirstOrDefault();
            if (disk == null) throw new VMWareFault("NotFound", "The machine has no virtual disk");
            return disk;
        }

        protected VirtualMachineSettingsPDto Settings(ManagedObjectReference vm)
        {
            var config = Config(vm);
            // Unlike FirstDisk, a machine without a disk is allowed here: VHDPath stays null and
            // VHDSize stays 0.
            var disk = config.hardware.device.OfType<VirtualDisk>().FirstOrDefault();
            // VHDSize is in whole GB, from KB by integer division: 41943040 KB gives 40, and a 1.5
            // GB disk gives 1.
            return new VirtualMachineSettingsPDto
            {
                Name = config.name, ID = config.uuid, State = StatePDto(PowerState(vm)), RamSize = config.hardware.memoryMB,
                CpuCores = config.hardware.numCPU, VHDPath = (disk?.backing as VirtualDeviceFileBackingInfo)?.fileName,
                VHDSize = disk == null ? 0 : (int)(disk.capacityInKB / 1024 / 1024), UpTime = ((VirtualMachineSummary)_util.GetDynamicProperty(vm, "summary")).quickStats.uptimeSeconds
            };
        }

        /// <summary>
        /// Gives the simple machine operations their common shape: find the machine, record its
        /// uuid as MachineGuid, start the task the callback returns, record the task's id as
        /// LastJobId, then wait. Both fields are set before Wait, so a failed task still answers
        /// with them beside the error.
        /// </summary>
        protected VirtualMachineOperationsStatusPDto Operation(VirtualMachinePDto vm, Func<ManagedObjectReference, ManagedObjectReference> task)
        {
            return Run(vm.VirtualizationServer, new VirtualMachineOperationsStatusPDto(), r =>
            {
                var mor = FindVm(vm);
                r.MachineGuid = Config(mor).uuid;
                var job = task(mor);
                r.LastJobId = job.Value;
                Wait(job);
            });
        }

        #endregion

        #region Machines

        /// <summary>Logs in and finds the datacenter: a wrong user or password fails.</summary>
        public StatusPDto CheckConnection(VirtualizationServerPDto server)
        {
            // The empty work still goes through Connect, so the login and the datacenter lookup
            // are the whole check.
            return Run(server, new StatusPDto(), r => { });
        }

        /// <summary>
        /// Clones the template SourceVHDPath names (a template's name) when given, else creates a machine with a new
        /// disk of VHDSize GB; on the datastore Location names (else the first), with RamSize MB, CpuCores and an
        /// adapter on PublicNetworkName (else the first network).
        /// </summary>
        public VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new VirtualMachineOperationsStatusPDto(), r =>
            {
                var datastore = FindDatastore(vm.Location);
                // CPU count and memory are flagged as specified only when above zero, so a zero
                // leaves them unset in the spec. The path names only the datastore, in brackets,
                // with no folder or file name.
                var config = new VirtualMachineConfigSpec
                {
                    name = vm.Name, numCPUs = vm.CpuCores, numCPUsSpecified = vm.CpuCores > 0, memoryMB = vm.RamSize, memoryMBSpecified = vm.RamSize > 0,
                    files = new VirtualMachineFileInfo { vmPathName = "[" + _util.GetDynamicProperty(datastore, "name") + "]" }
                };
                ManagedObjectReference task;
                // SourceVHDPath is used as a template machine's name, not as a file path. The
                // clone gets the datastore, the pool and the CPU and memory of config, but no new
                // disk or adapter, so VHDSize and PublicNetworkName play no part in this branch.
                if (!string.IsNullOrEmpty(vm.SourceVHDPath))
                {
                    var template = FindVm(null, vm.SourceVHDPath);
                    task = _service.CloneVM_Task(template, VmFolder, vm.Name, new VirtualMachineCloneSpec
                    {
                        location = new VirtualMachineRelocateSpec { datastore = datastore, pool = ResourcePool() }, config = config
                    });
                }
                else
                {
                    var network = FindNetwork(vm.PublicNetworkName);
                    config.guestId = vm.GuestOSInfo?.OSType;
                    // The two new devices carry the keys -1 and -2, which tell them apart within
                    // this one spec. The disk's KB are computed in long: 40 GB gives 41943040,
                    // while 2048 GB would go past int's range. The disk is thin-provisioned, and
                    // the create file operation makes its file.
                    config.deviceChange = new[]
                    {
                        new VirtualDeviceConfigSpec
                        {
                            operation = VirtualDeviceConfigSpecOperation.add, operationSpecified = true, fileOperation = VirtualDeviceConfigSpecFileOperation.create, fileOperationSpecified = true,
                            device = new VirtualDisk { key = -1, capacityInKB = (long)vm.VHDSize * 1024 * 1024, backing = new VirtualDiskFlatVer2BackingInfo { thinProvisioned = true } }
                        },
                        new VirtualDeviceConfigSpec
                        {
                            operation = VirtualDeviceConfigSpecOperation.add, operationSpecified = true,
                            device = new VirtualVmxnet3 { key = -2, backing = new VirtualEthernetCardNetworkBackingInfo { deviceName = (string)_util.GetDynamicProperty(network, "name"), network = network } }
                        }
                    };
                    task = _service.CreateVM_Task(VmFolder, config, ResourcePool(), null);
                }
                r.LastJobId = task.Value;
                // Both CreateVM_Task and CloneVM_Task answer the new machine as the task result.
                // Its uuid becomes the MachineGuid that later FindVm calls look up.
                var created = (ManagedObjectReference)Wait(task);
                r.MachineGuid = Config(created).uuid;
            });
        }

        public VirtualMachinePDto GetVMSettings(VirtualMachinePDto vm)
        {
            // The new answer object carries over only the server from the input; fields the work
            // does not reach keep their defaults.
            return Run(vm.VirtualizationServer, new VirtualMachinePDto { VirtualizationServer = vm.VirtualizationServer }, r =>
            {
                // With GetOnlyGuid no name is passed, so the machine is found only by its uuid and
                // only ID is filled.
                var mor = FindVm(vm.ID, vm.GetOnlyGuid ? null : vm.Name);
                var settings = Settings(mor);
                r.ID = settings.ID;
                if (vm.GetOnlyGuid) return;
                var config = Config(mor);
                r.Name = settings.Name; r.State = settings.State; r.RamSize = settings.RamSize; r.CpuCores = settings.CpuCores;
                // A config without createDate gives DateTime.MinValue.
                r.VHDPath = settings.VHDPath; r.VHDSize = settings.VHDSize; r.UpTime = settings.UpTime; r.CreatedDate = config.createDate ?? DateTime.MinValue;
                r.Location = DatastoreName(config.files.vmPathName);
                // Read through Prop, so a guest whose tools report no host name leaves
                // ComputerName null.
                r.ComputerName = (string)Prop(mor, "guest.hostName");
                // IsWindows is decided by the guestId prefix "win", and a null guestId counts as
                // not Windows. Customize makes the same test.
                r.GuestOSInfo = new VirtualMachineGuestOS { OSType = config.guestId, OSName = config.guestFullName, VirtualMachineId = config.uuid, VirtualMachineName = config.name, IsWindows = (config.guestId ?? "").StartsWith("win") };
                r.IpAddresses = IpAddresses(mor);
                // CPU and guest memory usage come from the summary's quick statistics, which are
                // read once for each field.
                r.CpuUsage = ((VirtualMachineSummary)_util.GetDynamicProperty(mor, "summary")).quickStats.overallCpuUsage;
                r.RamUsage = ((VirtualMachineSummary)_util.GetDynamicProperty(mor, "summary")).quickStats.guestMemoryUsage;
            });
        }

        public VirtualMachinePDto GetVMSettingsByMachineName(VirtualMachinePDto vm)
        {
            // Only the name and the server are passed on, so the lookup goes by name alone and the
            // full settings are returned.
            return GetVMSettings(new VirtualMachinePDto { Name = vm.Name, VirtualizationServer = vm.VirtualizationServer });
        }

        /// <summary>Powers the machine off when it runs, then deletes it with its files.</summary>
        public VirtualMachineOperationsStatusPDto DeleteVirtualMachine(VirtualMachinePDto vm)
        {
            return Operation(vm, mor =>
            {
                // Any state but poweredOff, suspended included, is powered off first, and that
                // task is waited for here. Operation then waits for the destroy task, whose id is
                // the one recorded.
                if (PowerState(mor) != VirtualMachinePowerState.poweredOff) Wait(_service.PowerOffVM_Task(mor));
                return _service.Destroy_Task(mor);
            });
        }

        /// <summary>The machines of the datacenter, templates left out.</summary>
        public VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto server)
        {
            return Run(server, new VirtualMachineListPDto(), r =>
            {
                // Templates also sit under vmFolder and are dropped by their config flag. Settings
                // costs several server reads per machine.
                r.VirtualMachines = _util.GetDecendentMoRefs(VmFolder, "VirtualMachine").Cast<ManagedObjectReference>()
                    .Where(vm => !Config(vm).template).Select(Settings).ToList();
                r.Count = r.VirtualMachines.Count;
            });
        }

        public VirtualSwitchListPDto ListVirtualSwitches(VirtualizationServerPDto server)
        {
            return Run(server, new VirtualSwitchListPDto(), r =>
            {
                // Each network of the datacenter is listed as a switch, with its managed object id
                // as SwitchId.
                r.VirtualSwitches = DatacenterList("network").Select(n => new VirtualSwitch { SwitchId = n.Value, Name = (string)_util.GetDynamicProperty(n, "name") }).ToList();
                r.Count = r.VirtualSwitches.Count;
            });
        }

        /// <summary>The datastores of the datacenter: Type is the file system, Value the free space in bytes.</summary>
        public DataStoreListPDto ListDataStores(VirtualizationServerPDto server)
        {
            return Run(server, new DataStoreListPDto(), r =>
            {
                // One summary read per datastore; the free space is turned into text with no unit
                // conversion.
                r.DataStores = DatacenterList("datastore").Select(d => (DatastoreSummary)_util.GetDynamicProperty(d, "summary"))
                    .Select(s => new DataStore { DataStoreId = s.datastore.Value, Name = s.name, Type = s.type, Value = s.freeSpace.ToString() }).ToList();
                r.Count = r.DataStores.Count;
            });
        }

        /// <summary>
        /// Powering on also resumes a suspended machine, so ResumeVirtualMachine issues this same
        /// call.
        /// </summary>
        public VirtualMachineOperationsStatusPDto StartVirtualMachine(VirtualMachinePDto vm) => Operation(vm, mor => _service.PowerOnVM_Task(mor, null));

        /// <summary>Waits until the machine runs and its guest's tools answer.</summary>
        public StatusPDto WaitForMachineStart(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new StatusPDto(), r =>
            {
                var mor = FindVm(vm);
                // The deadline is StartTimeout from now. The machine is not started here, only
                // watched.
                var until = DateTime.UtcNow + StartTimeout;
                // Polls once a second. The power check comes before the deadline check, so a
                // machine that is off or suspended fails at once instead of after the whole
                // timeout.
                while ((string)Prop(mor, "guest.toolsRunningStatus") != "guestToolsRunning")
                {
                    if (PowerState(mor) != VirtualMachinePowerState.poweredOn) throw new VMWareFault("Failed", "The machine is not running");
                    if (DateTime.UtcNow > until) throw new VMWareFault("Failed", "The machine's guest did not start in time");
                    Thread.Sleep(1000);
                }
            });
        }

        /// <summary>The guest answers: its tools run and it reports an IP address.</summary>
        public StatusPDto ConfirmCommunication(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new StatusPDto(), r =>
            {
                var mor = FindVm(vm);
                // Both must hold, tools running and a reported IP address; if either is missing
                // the answer is Failed.
                if ((string)Prop(mor, "guest.toolsRunningStatus") != "guestToolsRunning" || Prop(mor, "guest.ipAddress") == null)
                    throw new VMWareFault("Failed", "The machine's guest does not answer");
            });
        }

        /// <summary>Sets RamSize (MB) and CpuCores where given, and grows the disk to VHDSize GB when it is larger.</summary>
        public VirtualMachineOperationsStatusPDto UpdateVirtualMachine(VirtualMachinePDto vm)
        {
            return Operation(vm, mor =>
            {
                // A zero CPU count or RAM size leaves that setting unchanged, because its
                // Specified flag stays false.
                var spec = new VirtualMachineConfigSpec { numCPUs = vm.CpuCores, numCPUsSpecified = vm.CpuCores > 0, memoryMB = vm.RamSize, memoryMBSpecified = vm.RamSize > 0 };
                var disk = FirstDisk(mor);
                // The sizes are compared in KB, and the disk is edited only when the requested
                // size is larger. A VHDSize of 0 or below the current size leaves the disk as it
                // is.
                if ((long)vm.VHDSize * 1024 * 1024 > disk.capacityInKB)
                    spec.deviceChange = new[] { DiskEdit(disk, vm.VHDSize) };
                return _service.ReconfigVM_Task(mor, spec);
            });
        }

        protected static VirtualDeviceConfigSpec DiskEdit(VirtualDisk disk, int sizeGB)
        {
            // Changes the device object read from the config in place and sends it back as an
            // edit, so its other settings stay as the server reported them.
            disk.capacityInKB = (long)sizeGB * 1024 * 1024;
            return new VirtualDeviceConfigSpec { operation = VirtualDeviceConfigSpecOperation.edit, operationSpecified = true, device = disk };
        }

        public VirtualMachineOperationsStatusPDto PauseVirtualMachine(VirtualMachinePDto vm) => Operation(vm, mor => _service.SuspendVM_Task(mor));

        public VirtualMachineOperationsStatusPDto ResumeVirtualMachine(VirtualMachinePDto vm) => Operation(vm, mor => _service.PowerOnVM_Task(mor, null));

        public VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(VirtualMachinePDto vm) => Operation(vm, mor => _service.PowerOffVM_Task(mor));

        /// <summary>Shuts the guest down through its tools.</summary>
        public VirtualMachineOperationsStatusPDto ShutDownVirtualMachine(VirtualMachinePDto vm)
        {
            // ShutdownGuest answers at once without a task, so no LastJobId is set, and success
            // only means the request was accepted.
            return Run(vm.VirtualizationServer, new VirtualMachineOperationsStatusPDto(), r => _service.ShutdownGuest(FindVm(vm)));
        }

        /// <summary>Restarts the guest through its tools; a machine whose tools do not answer is reset.</summary>
        public VirtualMachineOperationsStatusPDto RestartVirtualMachine(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new VirtualMachineOperationsStatusPDto(), r =>
            {
                var mor = FindVm(vm);
                // Like ShutdownGuest, RebootGuest returns no task; only the reset path records a
                // job.
                if ((string)Prop(mor, "guest.toolsRunningStatus") == "guestToolsRunning")
                {
                    _service.RebootGuest(mor);
                    return;
                }
                var task = _service.ResetVM_Task(mor);
                r.LastJobId = task.Value;
                Wait(task);
            });
        }

        public VirtualMachineState GetVirtualMachineCurrentState(VirtualMachinePDto vm)
        {
            var state = VirtualMachineState.Unknown;
            // The answer from Run is thrown away. state is assigned only when the whole lookup
            // succeeds, so any failure, the connection included, answers Unknown.
            Run(vm.VirtualizationServer, new StatusPDto(), r => state = State(PowerState(FindVm(vm))));
            return state;
        }

        /// <summary>The state of the task LastJobID names: success when done, ErrorCode Running while it runs.</summary>
        public StatusPDto CheckJobStatus(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new StatusPDto(), r =>
            {
                // Builds a task reference from the id alone, without a lookup. Prop answering null
                // means the server knows no such task.
                var info = (TaskInfo)Prop(new ManagedObjectReference { type = "Task", Value = vm.LastJobID }, "info");
                if (info == null) throw new VMWareFault("NotFound", "Job " + vm.LastJobID + " not found");
                if (info.state == TaskInfoState.error) throw new VMWareFault("Failed", info.error?.localizedMessage);
                // A queued or running task answers ErrorCode Running, with the state's name in
                // ErrorDesc. A successful task leaves the answer without an error.
                if (info.state != TaskInfoState.success) { r.ErrorCode = "Running"; r.ErrorDesc = info.state.ToString(); }
            });
        }

        /// <summary>VLANs are set on the host's port groups, not on a machine.</summary>
        public StatusPDto SetVLanId(VirtualMachinePDto vm)
        {
            // Answers without connecting to the server.
            return new StatusPDto { ErrorCode = "NotSupported", ErrorDesc = "On VMware a VLAN is set on the host's port group: connect the machine to that network" };
        }

        public VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto thumbnail)
        {
            return new VirtualMachineThumbnailPDto { ErrorCode = "NotSupported", ErrorDesc = "The machine's screen is not read over this connection" };
        }

        #endregion

        #region Disks

        /// <summary>The machine's first disk: its file, capacity (MaxInternalSize) and size on the datastore (FileSize), in bytes.</summary>
        public VHDDetails GetVhdDetails(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new VHDDetails(), r =>
            {
                var mor = FindVm(vm);
                var disk = FirstDisk(mor);
                // The disk must have a flat (version 2) file backing; any other backing fails the
                // cast and is reported as Failed.
                var backing = (VirtualDiskFlatVer2BackingInfo)disk.backing;
                r.VHDPath = backing.fileName; r.IsPrimary = true; r.IDEController = disk.deviceInfo?.label;
                r.Type = backing.thinProvisioned ? "Thin" : "Thick";
                // Capacity in bytes (KB times 1024), as text.
                r.MaxInternalSize = (disk.capacityInKB * 1024).ToString();
                r.IsInUse = PowerState(mor) == VirtualMachinePowerState.poweredOn;
                r.IsInSavedState = PowerState(mor) == VirtualMachinePowerState.suspended;
                // The file size is found by listing the disk's folder: "[ds1] web01/web01.vmdk"
                // gives the folder "[ds1] web01/" and the name "web01.vmdk", which must match
                // exactly. A file missing from the listing gives 0.
                var folder = backing.fileName.Substring(0, backing.fileName.LastIndexOf('/') + 1);
                r.FileSize = Search(backing.datastore, folder, false).SelectMany(s => s.file ?? new Vim25Api.FileInfo[0])
                    .Where(f => f.path == backing.fileName.Substring(folder.Length)).Select(f => f.fileSize).FirstOrDefault().ToString();
            });
        }

        protected HostDatastoreBrowserSearchResults[] Search(ManagedObjectReference datastore, string datastorePath, bool subFolders)
        {
            // Each datastore has its own browser object. The search asks for the size, type and
            // modification time of each entry.
            var browser = (ManagedObjectReference)_util.GetDynamicProperty(datastore, "browser");
            var spec = new HostDatastoreBrowserSearchSpec { details = new FileQueryFlags { fileSize = true, fileType = true, modification = true } };
            // A subfolder search answers one result per folder visited. A plain search answers one
            // result, which is wrapped so that both come back as arrays.
            return subFolders ? (HostDatastoreBrowserSearchResults[])Wait(_service.SearchDatastoreSubFolders_Task(browser, datastorePath, spec))
                : new[] { (HostDatastoreBrowserSearchResults)Wait(_service.SearchDatastore_Task(browser, datastorePath, spec)) };
        }

        /// <summary>SubFolderSize: the bytes of all files under SubFolderPath of the datastore DataStoreName, in MB.</summary>
        public DataStoreFolderPDto GetFolderSize(DataStoreFolderPDto folder)
        {
            return Run(folder.VirtualizationServer, folder, r =>
            {
                // Example: DataStoreName ds1 with SubFolderPath "/web01/" gives "[ds1] web01". An
                // empty SubFolderPath gives "[ds1] ", and TrimEnd makes it "[ds1]", the
                // datastore's root.
                var path = "[" + folder.DataStoreName + "] " + (folder.SubFolderPath ?? "").Trim('/');
                // Folder entries are left out, the file bytes are summed over all subfolders, and
                // the sum is divided twice by 1024: 5242880 bytes give 5.0 MB. The answer object
                // is the input itself, filled in place.
                r.SubFolderSize = Search(FindDatastore(folder.DataStoreName), path.TrimEnd(), true).SelectMany(s => s.file ?? new Vim25Api.FileInfo[0])
                    .Where(f => !(f is FolderFileInfo)).Sum(f => f.fileSize) / 1024.0 / 1024.0;
            });
        }

        /// <summary>Copies the disk file SourceVHDPath to VHDPath (datastore paths, "[datastore] folder/file.vmdk").</summary>
        public VirtualMachineOperationsStatusPDto CopyVhd(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new VirtualMachineOperationsStatusPDto { TargetVhdPath = vm.VHDPath }, r =>
            {
                // Source and target are in the same datacenter. The two trues are force and its
                // Specified flag, so an existing file at VHDPath is overwritten.
                var task = _service.CopyDatastoreFile_Task(_sic.fileManager, vm.SourceVHDPath, _datacenter, vm.VHDPath, _datacenter, true, true);
                r.LastJobId = task.Value;
                Wait(task);
            });
        }

        /// <summary>Fails when VHDSize (GB) is smaller than the machine's disk.</summary>
        public StatusPDto ValidateVhdMinSize(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new StatusPDto(), r =>
            {
                // Whole GB by integer division: a 40.5 GB disk counts as 40, so a VHDSize of 40
                // passes and 39 fails.
                var capacityGB = FirstDisk(FindVm(vm)).capacityInKB / 1024 / 1024;
                if (vm.VHDSize < capacityGB) throw new VMWareFault("Failed", "The disk needs at least " + capacityGB + " GB");
            });
        }

        /// <summary>Grows the machine's first disk to VHDSize GB (a disk is never made smaller).</summary>
        public VirtualMachineOperationsStatusPDto ExpandVirtualHardDisk(VirtualMachinePDto vm)
        {
            // Unlike UpdateVirtualMachine, this sends VHDSize without first comparing it with the
            // disk's current capacity.
            return Operation(vm, mor => _service.ReconfigVM_Task(mor, new VirtualMachineConfigSpec { deviceChange = new[] { DiskEdit(FirstDisk(mor), vm.VHDSize) } }));
        }

        #endregion

        #region Snapshots

        protected IEnumerable<VirtualMachineSnapshotTree> Snapshots(ManagedObjectReference vm)
        {
            // The snapshot property is null on a machine without snapshots, which gives an empty
            // sequence.
            var info = (VirtualMachineSnapshotInfo)Prop(vm, "snapshot");
            Func<IEnumerable<VirtualMachineSnapshotTree>, IEnumerable<VirtualMachineSnapshotTree>> flatten = null;
            // Depth first, with each snapshot before its children: a root A whose children are B
            // (which has C) and D gives A, B, C, D. The lambda is declared as null first so that
            // it can call itself.
            flatten = trees => (trees ?? new VirtualMachineSnapshotTree[0]).SelectMany(t => new[] { t }.Concat(flatten(t.childSnapshotList)));
            return flatten(info?.rootSnapshotList);
        }

        /// <summary>The snapshot SnapshotId names (its id, else its name).</summary>
        protected ManagedObjectReference FindSnapshot(ManagedObjectReference vm, string snapshotId)
        {
            // The id is tried over the whole tree before any name, and with duplicate names the
            // first in tree order wins. Each attempt reads the snapshot tree from the server
            // again.
            var tree = Snapshots(vm).FirstOrDefault(t => t.snapshot.Value == snapshotId) ?? Snapshots(vm).FirstOrDefault(t => t.name == snapshotId);
            if (tree == null) throw new VMWareFault("NotFound", "Snapshot " + snapshotId + " not found");
            return tree.snapshot;
        }

        public VirtualMachineOperationsStatusPDto ApplyVirtualMachineSnapshot(VirtualMachinePDto vm) =>
            Operation(vm, mor => _service.RevertToSnapshot_Task(FindSnapshot(mor, vm.SnapshotId), null, false, false));

        /// <summary>Takes a snapshot named SnapshotId (else the machine's name and the time), with the memory of a running machine.</summary>
        public VirtualMachineSnapshot CreateVirtualMachineSnapshot(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new VirtualMachineSnapshot(), r =>
            {
                var mor = FindVm(vm);
                // The default name is the machine's name, a space, and the UTC time as yyyy-MM-dd
                // HH:mm:ss.
                var name = string.IsNullOrEmpty(vm.SnapshotId) ? Config(mor).name + " " + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") : vm.SnapshotId;
                // JobName becomes the description. Memory is included only for a powered-on
                // machine, and quiescing is off. The task's result is the new snapshot.
                var snapshot = (ManagedObjectReference)Wait(_service.CreateSnapshot_Task(mor, name, vm.JobName, PowerState(mor) == VirtualMachinePowerState.poweredOn, false));
                // The tree is read again to get the name and creation time the server gave the
                // snapshot. A new snapshot becomes the current one, hence IsCurrent.
                var tree = Snapshots(mor).First(t => t.snapshot.Value == snapshot.Value);
                r.Id = snapshot.Value; r.Name = tree.name; r.Created = tree.createTime; r.IsCurrent = true; r.Ok = true;
                // The parent is the snapshot whose children include the new one. A first snapshot
                // has none, so ParentId stays null.
                r.ParentId = Snapshots(mor).FirstOrDefault(t => t.childSnapshotList.Any(c => c.snapshot.Value == snapshot.Value))?.snapshot.Value;
            });
        }

        public StatusPDto DeleteVirtualMachineSnapshot(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new StatusPDto(), r =>
            {
                var mor = FindVm(vm);
                // DeleteVmSubTree decides whether the snapshot's children are removed with it.
                Wait(_service.RemoveSnapshot_Task(FindSnapshot(mor, vm.SnapshotId), vm.DeleteVmSubTree, true, true));
            });
        }

        public VirtualMachineSnapshotsListPDto ListVirtualMachineSnapshots(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new VirtualMachineSnapshotsListPDto(), r =>
            {
                var mor = FindVm(vm);
                // The current snapshot, if there is one, is marked IsCurrent. The tree is read
                // once, and each entry's parent is found by scanning that list.
                var current = ((VirtualMachineSnapshotInfo)Prop(mor, "snapshot"))?.currentSnapshot?.Value;
                var all = Snapshots(mor).ToList();
                r.SnapShotsList = all.Select(t => new VirtualMachineSnapshot
                {
                    Id = t.snapshot.Value, Name = t.name, Created = t.createTime, IsCurrent = t.snapshot.Value == current, Ok = true,
                    ParentId = all.FirstOrDefault(p => p.childSnapshotList.Any(c => c.snapshot.Value == t.snapshot.Value))?.snapshot.Value
                }).ToList();
                r.Count = r.SnapShotsList.Count;
            });
        }

        #endregion

        #region Guest: IP addresses, computer name, administrator password

        /// <summary>The guest's addresses per adapter, as its tools report them (a machine that is off reports none).</summary>
        protected List<VMIPAddressPDto> IpAddresses(ManagedObjectReference vm)
        {
            return ((GuestNicInfo[])Prop(vm, "guest.net") ?? new GuestNicInfo[0])
                .SelectMany(n => (n.ipAddress ?? new string[0]).Select(ip => new VMIPAddressPDto { IpAddress = ip, MACAddress = n.macAddress, Family = ip.Contains(":") ? "IPv6" : "IPv4" })).ToList();
        }

        /// <summary>
        /// Applies a guest customization: the computer name, the administrator password (Windows guests) and one
        /// fixed address per adapter (MAC address to IP settings; an adapter left out keeps no fixed address). vSphere
        /// customizes a machine that is off, at its next start: a running machine is shut down, customized and
        /// started again.
        /// </summary>
        protected void Customize(ManagedObjectReference vm, string computerName, string domain, string password, IDictionary<string, CustomizationIPSettings> adapters)
        {
            var config = Config(vm);
            // The computer name comes from the argument, else the host name the guest reports,
            // else the machine's name in vSphere.
            var name = new CustomizationFixedName { name = computerName ?? (string)Prop(vm, "guest.hostName") ?? config.name };
            CustomizationIdentitySettings identity;
            // Windows guests get a sysprep identity, with the password in plain text (none when
            // null), and join a workgroup. Other guests get a Linux identity, with localdomain
            // when no domain is given. A password for a non-Windows guest fails with NotSupported
            // before anything on the machine changes.
            if ((config.guestId ?? "").StartsWith("win"))
                identity = new CustomizationSysprep
                {
                    guiUnattended = new CustomizationGuiUnattended { password = password == null ? null : new CustomizationPassword { value = password, plainText = true } },
                    userData = new CustomizationUserData { computerName = name, fullName = "Administrator", orgName = "Administrator" },
                    identification = new CustomizationIdentification { joinWorkgroup = "WORKGROUP" }
                };
            else if (password != null)
                throw new VMWareFault("NotSupported", "Guest customization sets the administrator password of Windows guests only");
            else
                identity = new CustomizationLinuxPrep { hostName = name, domain = domain ?? "localdomain" };
            // Every adapter of the machine gets an entry. An adapter whose MAC is a key of
            // adapters takes those settings, and the others go to DHCP. The key lookup is exact,
            // case included.
            var spec = new CustomizationSpec
            {
                identity = identity, globalIPSettings = new CustomizationGlobalIPSettings(),
                nicSettingMap = config.hardware.device.OfType<VirtualEthernetCard>().Select(n => new CustomizationAdapterMapping
                {
                    macAddress = n.macAddress,
                    adapter = adapters.ContainsKey(n.macAddress) ? adapters[n.macAddress] : new CustomizationIPSettings { ip = new CustomizationDhcpIpGenerator() }
                }).ToArray()
            };
            // Only poweredOn counts as running, so a suspended machine is customized without being
            // shut down.
            var wasOn = PowerState(vm) == VirtualMachinePowerState.poweredOn;
            if (wasOn)
            {
                // ShutdownGuest returns no task, so the power state is polled each second until
                // the machine is off, up to StartTimeout. A guest that does not stop in time
                // fails, and the customization is not applied.
                _service.ShutdownGuest(vm);
                var until = DateTime.UtcNow + StartTimeout;
                while (PowerState(vm) != VirtualMachinePowerState.poweredOff)
                {
                    if (DateTime.UtcNow > until) throw new VMWareFault("Failed", "The machine's guest did not shut down in time");
                    Thread.Sleep(1000);
                }
            }
            Wait(_service.CustomizeVM_Task(vm, spec));
            if (wasOn) Wait(_service.PowerOnVM_Task(vm, null));
        }

        protected static CustomizationIPSettings IpSettings(string ip, string mask, string gateway, string domain)
        {
            // An empty mask falls back to the common /24 mask, and an empty gateway to none. The
            // domain goes to dnsDomain as given.
            return new CustomizationIPSettings
            {
                ip = new CustomizationFixedIp { ipAddress = ip }, subnetMask = string.IsNullOrEmpty(mask) ? "255.255.255.0" : mask,
                gateway = string.IsNullOrEmpty(gateway) ? null : new[] { gateway }, dnsDomain = domain
            };
        }

        /// <summary>
        /// The adapter a new address goes on: the one with that MAC address, else one on the public network (the
        /// private one when the external network is not enabled) that has no address yet, else a new adapter there.
        /// </summary>
        protected string AdapterFor(ManagedObjectReference vm, string macAddress, VirtualMachineGuestOS guest, bool isExternalNetworkEnabled, ICollection<string> used)
        {
            // The adapters before any change, kept so that a newly added adapter can be found
            // afterwards by comparing MACs.
            var nics = Config(vm).hardware.device.OfType<VirtualEthernetCard>().ToList();
            if (!string.IsNullOrEmpty(macAddress))
            {
                // A MAC given by the caller must belong to the machine. It is matched ignoring
                // case but answered in the machine's own spelling, so the later dictionary keys
                // line up with the adapters in Customize.
                var nic = nics.FirstOrDefault(n => string.Equals(n.macAddress, macAddress, StringComparison.OrdinalIgnoreCase));
                if (nic == null) throw new VMWareFault("NotFound", "No adapter has the MAC address " + macAddress);
                return nic.macAddress;
            }
            // isExternalNetworkEnabled picks the guest's public or private network name. A missing
            // name or guest falls back to the datacenter's first network.
            var network = FindNetwork(isExternalNetworkEnabled ? guest?.PublicNetworkName : guest?.PrivateNetworkName);
            // used holds the MACs that already carry an address, so an adapter on the chosen
            // network outside that set is taken.
            var free = nics.FirstOrDefault(n => (n.backing as VirtualEthernetCardNetworkBackingInfo)?.network?.Value == network.Value && !used.Contains(n.macAddress));
            if (free != null) return free.macAddress;
            // Otherwise a vmxnet3 adapter on that network is added, and its task is waited for.
            Wait(_service.ReconfigVM_Task(vm, new VirtualMachineConfigSpec
            {
                deviceChange = new[]
                {
                    new VirtualDeviceConfigSpec
                    {
                        operation = VirtualDeviceConfigSpecOperation.add, operationSpecified = true,
                        device = new VirtualVmxnet3 { key = -1, backing = new VirtualEthernetCardNetworkBackingInfo { deviceName = (string)_util.GetDynamicProperty(network, "name"), network = network } }
                    }
                }
            }));
            // The server assigns the new adapter's MAC, so it is the one MAC present now that was
            // not there before. Single throws, which is reported as Failed, unless exactly one
            // such MAC appears.
            return Config(vm).hardware.device.OfType<VirtualEthernetCard>().Select(n => n.macAddress).Except(nics.Select(n => n.macAddress)).Single();
        }

        /// <summary>The addresses an input names: IpAddress (with IpAddressMask, IpAddressGateway, VmMacAddress) and each of IpAddresses.</summary>
        protected static List<VMIPAddressPDto> Requested(VmIpAddressesPDto ips)
        {
            // IpAddress comes first, with its mask, gateway and MAC, then IpAddresses in the order
            // given. An empty IpAddress or a null list adds nothing.
            var all = new List<VMIPAddressPDto>();
            if (!string.IsNullOrEmpty(ips.IpAddress)) all.Add(new VMIPAddressPDto { IpAddress = ips.IpAddress, Subnet = ips.IpAddressMask, GateWay = ips.IpAddressGateway, MACAddress = ips.VmMacAddress });
            all.AddRange(ips.IpAddresses ?? new List<VMIPAddressPDto>());
            return all;
        }

        /// <summary>
        /// The machine's addresses with the new ones placed on adapters (one address per adapter: a new address for an
        /// adapter that has one takes its place). isExternalNetworkEnabled null: each address's IsPublicIP says.
        /// </summary>
        protected List<VMIPAddressPDto> WithAdded(ManagedObjectReference vm, IEnumerable<VMIPAddressPDto> added, VirtualMachineGuestOS guest, bool? isExternalNetworkEnabled)
        {
            var list = IpAddresses(vm);
            // Addresses the machine already has are skipped, matched by exact text. New addresses
            // are placed one at a time, and used is rebuilt from the list each time, so an adapter
            // given an address in this loop counts as taken for the next one.
            foreach (var ip in added.Where(a => !list.Any(c => c.IpAddress == a.IpAddress)))
            {
                // The input DTO's MACAddress is overwritten with the chosen adapter. When
                // isExternalNetworkEnabled is null, each address's own IsPublicIP picks the
                // network.
                ip.MACAddress = AdapterFor(vm, ip.MACAddress, guest, isExternalNetworkEnabled ?? ip.IsPublicIP, list.Select(c => c.MACAddress).ToList());
                list.RemoveAll(c => c.MACAddress == ip.MACAddress);
                list.Add(ip);
            }
            return list;
        }

        protected List<VMIPAddressPDto> WithoutRemoved(ManagedObjectReference vm, IEnumerable<VMIPAddressPDto> removed)
        {
            var list = IpAddresses(vm);
            // All or nothing: any address the machine does not report fails with NotFound before
            // the list is changed. An adapter left without addresses falls back to DHCP in
            // Customize.
            var missing = removed.Where(r => !list.Any(c => c.IpAddress == r.IpAddress)).Select(r => r.IpAddress).ToList();
            if (missing.Count > 0) throw new VMWareFault("NotFound", "The machine has no address " + string.Join(", ", missing));
            list.RemoveAll(c => removed.Any(r => r.IpAddress == c.IpAddress));
            return list;
        }

        /// <summary>MAC address to IP settings; mask and gateway where an address has none.</summary>
        protected static Dictionary<string, CustomizationIPSettings> Adapters(IEnumerable<VMIPAddressPDto> ips, string mask, string gateway, string domain)
        {
            // Addresses are grouped by MAC, and the last address in each group wins: an adapter
            // reporting an IPv4 and then an IPv6 address keeps only the IPv6 one as its fixed
            // address. An address's own Subnet and GateWay beat the mask and gateway arguments,
            // and a null mask ends at IpSettings' default.
            return ips.GroupBy(ip => ip.MACAddress).ToDictionary(g => g.Key, g => IpSettings(g.Last().IpAddress, g.Last().Subnet ?? mask, g.Last().GateWay ?? gateway, domain));
        }

        /// <summary>Customizes the machine with the computer name, password and the addresses of the input (ComputerName, AdminPassword, IpAddresses).</summary>
        public virtual bool SetupVMConfigurations(VirtualMachinePDto virtualMachine)
        {
            // Needs a connection that is already open, because it calls FindVm directly;
            // SetupVirtualMachineConfigurations is the path that wraps it in Run.
            var mor = FindVm(virtualMachine);
            // Passing null lets each requested address's IsPublicIP choose its network.
            var ips = WithAdded(mor, virtualMachine.IpAddresses ?? new List<VMIPAddressPDto>(), virtualMachine.GuestOSInfo, null);
            // An empty AdminPassword becomes null, so a non-Windows guest is customized without
            // the NotSupported failure.
            Customize(mor, virtualMachine.ComputerName, null, string.IsNullOrEmpty(virtualMachine.AdminPassword) ? null : virtualMachine.AdminPassword, Adapters(ips, null, null, null));
            return true;
        }

        public StatusPDto SetupVirtualMachineConfigurations(VirtualMachinePDto vm)
        {
            // Check turns a false answer into a Failed fault, so it reaches ErrorCode like any
            // other failure.
            return Run(vm.VirtualizationServer, new StatusPDto(), r => Check(SetupVMConfigurations(vm)));
        }

        protected static void Check(bool done)
        {
            if (!done) throw new VMWareFault("Failed", "The machine was not changed");
        }

        /// <summary>The machine the guest information names (VirtualMachineId, else VirtualMachineName).</summary>
        protected ManagedObjectReference GuestVm(VirtualMachineGuestOS guest) => FindVm(guest?.VirtualMachineId, guest?.VirtualMachineName);

        /// <summary>Adds the input's addresses to the machine's adapters.</summary>
        public virtual bool AddIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo, bool isExternalNetworkEnabled)
        {
            // Like SetupVMConfigurations, this runs on the connection opened by the caller's Run.
            // The requested addresses are merged with the current ones and the whole set is
            // applied, so the machine keeps its other addresses.
            var vm = GuestVm(guestOsInfo);
            Customize(vm, null, null, null, Adapters(WithAdded(vm, Requested(ipAddressesPDto), guestOsInfo, isExternalNetworkEnabled), null, null, null));
            return true;
        }

        /// <summary>Takes the input's addresses off the machine's adapters.</summary>
        public virtual bool DeleteIpAddress(VirtualizationServerPDto virtualizationServerPDto, VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo, bool isExternalNetworkEnabled)
        {
            var vm = GuestVm(guestOsInfo);
            // The remaining addresses are applied as the full set, and adapters that lost all
            // their addresses go to DHCP.
            Customize(vm, null, null, null, Adapters(WithoutRemoved(vm, Requested(ipAddressesPDto)), null, null, null));
            return true;
        }

        /// <summary>isExternalNetworkEnabled: the addresses go on the public network unless one of IpAddresses is private.</summary>
        public StatusPDto AddIpAddress(VirtualizationServerPDto server, VmIpAddressesPDto ips, VirtualMachineGuestOS guest)
        {
            // One private entry in IpAddresses turns the flag false for every requested address,
            // the single IpAddress included. A null list counts as public.
            return Run(server, new StatusPDto(), r => Check(AddIpAddress(server, ips, guest, ips.IpAddresses == null || ips.IpAddresses.All(i => i.IsPublicIP))));
        }

        public StatusPDto DeleteIpAddress(VirtualizationServerPDto server, VmIpAddressesPDto ips, VirtualMachineGuestOS guest)
        {
            return Run(server, new StatusPDto(), r => Check(DeleteIpAddress(server, ips, guest, ips.IpAddresses == null || ips.IpAddresses.All(i => i.IsPublicIP))));
        }

        /// <summary>The addresses of the machine with that id (or name), with the MAC address of the first adapter.</summary>
        public VmIpAddressesPDto GetIpAddresses(VirtualizationServerPDto server, string virtualMachineId)
        {
            return Run(server, new VmIpAddressesPDto(), r =>
            {
                // The one string is tried first as the uuid and then as the name.
                var vm = FindVm(virtualMachineId, virtualMachineId);
                r.IpAddresses = IpAddresses(vm);
                // IpAddress is the first reported address and VmMacAddress the first adapter's
                // MAC; each is null when there is none.
                r.IpAddress = r.IpAddresses.Select(i => i.IpAddress).FirstOrDefault();
                r.VmMacAddress = Config(vm).hardware.device.OfType<VirtualEthernetCard>().Select(n => n.macAddress).FirstOrDefault();
                r.Count = r.IpAddresses.Count;
            });
        }

        /// <summary>
        /// Sets the guest administrator's password to newPassword on the machine vmName (or the one whose .vmx is
        /// vmConfigPath) through guest customization; adminuser/adminpass are the guest's current credentials.
        /// </summary>
        protected virtual void SetVMAdministratorPassword(string apiURL, string apiAuthUser, string apiAuthUserPass,
            string adminuser, string adminpass, string osFamily, string vmConfigPath, string newPassword, string vmName)
        {
            // Without vmName, the machine's name is taken from the config path, so "[ds1]
            // web01/web01.vmx" gives "web01". The lookup goes by name only.
            var vm = FindVm(null, vmName ?? System.IO.Path.GetFileNameWithoutExtension(vmConfigPath));
            // The addresses the guest reports now are re-applied as fixed settings on their
            // adapters, so the customization keeps them; adapters without reported addresses go to
            // DHCP.
            Customize(vm, null, null, newPassword, Adapters(IpAddresses(vm), null, null, null));
        }

        /// <summary>
        /// The guest's administrator (GuestOSInfo.AuthUser, current password OldAuthUserPass) gets the password
        /// AdminPassword (else GuestOSInfo.AuthUserPass).
        /// </summary>
        public StatusPDto ChangePassword(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new StatusPDto(), r =>
            {
                // A missing GuestOSInfo is replaced with an empty one, so its fields read as null.
                var guest = vm.GuestOSInfo ?? new VirtualMachineGuestOS();
                var mor = FindVm(vm);
                var server = vm.VirtualizationServer;
                // The machine is passed by its config name, so SetVMAdministratorPassword finds it
                // again by name. The new password is AdminPassword, else GuestOSInfo.AuthUserPass,
                // and on a non-Windows guest any password fails with NotSupported.
                SetVMAdministratorPassword(server.APIUrl, server.AuthUser, server.AuthPass, guest.AuthUser, guest.OldAuthUserPass, Config(mor).guestId,
                    Config(mor).files.vmPathName, string.IsNullOrEmpty(vm.AdminPassword) ? guest.AuthUserPass : vm.AdminPassword, Config(mor).name);
            });
        }

        #endregion

        #region Datastore folders

        /// <summary>The folders at the root of the datastore Location names (else of every datastore), as "[datastore] folder".</summary>
        public FileFoldersPDto GetRootFolders(VirtualMachinePDto vm)
        {
            return Run(vm.VirtualizationServer, new FileFoldersPDto(), r =>
            {
                // Without Location, every datastore of the datacenter is listed in turn.
                var datastores = string.IsNullOrEmpty(vm.Location) ? DatacenterList("datastore") : new[] { FindDatastore(vm.Location) };
                // Each datastore's root, "[name]", is searched without subfolders, and only the
                // folders are kept and appended to the answer's list.
                foreach (var datastore in datastores)
                    r.FileFolders = r.FileFolders.Concat(Listing(Search(datastore, "[" + _util.GetDynamicProperty(datastore, "name") + "]", false)[0]).Where(f => f.IsFolder)).ToList();
                r.Count = r.FileFolders.Count;
            });
        }

        /// <summary>What the datastore folder CurrentFolder (else SourcePath), "[datastore] path", holds.</summary>
        public FileFoldersPDto GetSubFolderStructure(VirtualMachinePDto vm, FileFolderPDto folder)
        {
            return Run(vm.VirtualizationServer, new FileFoldersPDto(), r =>
            {
                var path = string.IsNullOrEmpty(folder.CurrentFolder) ? folder.SourcePath : folder.CurrentFolder;
                // The path must look like "[datastore] ..." before DatastoreName cuts the name out
                // of it; anything else is NotFound.
                if (path == null || !path.StartsWith("[") || path.IndexOf(']') < 0) throw new VMWareFault("NotFound", "Not a datastore path: " + path);
                r.FileFolders = Listing(Search(FindDatastore(DatastoreName(path)), path, false)[0]).ToList();
                r.Count = r.FileFolders.Count;
            });
        }

        protected static IEnumerable<FileFolderPDto> Listing(HostDatastoreBrowserSearchResults result)
        {
            // A root path ends with "]" and takes a space before the entry, so "[ds1]" and "web01"
            // give "[ds1] web01". A folder path gets exactly one trailing slash, so "[ds1] web01/"
            // and "web01.vmx" give "[ds1] web01/web01.vmx". CurrentFolder keeps the searched path.
            var folder = result.folderPath.EndsWith("]") ? result.folderPath + " " : result.folderPath.TrimEnd('/') + "/";
            return (result.file ?? new Vim25Api.FileInfo[0]).Select(f => new FileFolderPDto
            {
                Name = f.path, IsFolder = f is FolderFileInfo, SourcePath = folder + f.path, CurrentFolder = result.folderPath, FileSize = f.fileSize,
                LastModified = f.modification ?? DateTime.MinValue
            });
        }

        #endregion

        #region Metering and MAC address

        /// <summary>vSphere keeps a machine's statistics at all times: turning metering on, off or back to zero only
        /// checks that the machine is there.</summary>
        public StatusPDto EnableResourceMetering(VmMeteringPDto metering) => MeteredVm(metering, r => { });

        public StatusPDto DisableResourceMetering(VmMeteringPDto metering) => MeteredVm(metering, r => { });

        public StatusPDto ResetResourceMetering(VmMeteringPDto metering) => MeteredVm(metering, r => { });

        protected T MeteredVm<T>(VmMeteringPDto metering, Action<T, ManagedObjectReference> work, T result) where T : StatusPDto
        {
            // The machine comes from VirtualMachine when given, else from VirtualMachineName
            // alone. The server comes from the metering input, else from that machine.
            var vm = metering.VirtualMachine ?? new VirtualMachinePDto { Name = metering.VirtualMachineName };
            // FindVm tries the ID and then the name, with VirtualMachineName as the fallback name.
            return Run(metering.VirtualizationServer ?? vm.VirtualizationServer, result, r => work(r, FindVm(vm.ID, vm.Name ?? metering.VirtualMachineName)));
        }

        /// <summary>
        /// Adapts a callback that takes only the StatusPDto to the generic form, ignoring the
        /// machine reference.
        /// </summary>
        protected StatusPDto MeteredVm(VmMeteringPDto metering, Action<StatusPDto> work) => MeteredVm<StatusPDto>(metering, (r, vm) => work(r), new StatusPDto());

        /// <summary>The machine's figures now (quick statistics): memory in MB the guest uses, CPU in MHz.</summary>
        public VmResourceStatsPDto CalculateResourceMetering(VmMeteringPDto metering)
        {
            return MeteredVm(metering, (r, vm) =>
            {
                var stats = ((VirtualMachineSummary)_util.GetDynamicProperty(vm, "summary")).quickStats;
                // A single sample: the minimum, maximum and average all take the current guest
                // memory figure.
                r.MinRamUsage = r.MaxRamUsage = r.AvgRamUsage = stats.guestMemoryUsage;
                r.CpuCycles = stats.overallCpuUsage;
            }, new VmResourceStatsPDto());
        }

        /// <summary>
        /// Gives the machine's private adapter (IsPrivate: its last one, as private adapters come after the public
        /// one) or its first adapter the MAC address MACAddress. The input names no server: the program's appSettings VMwareApiUrl, VMwareAuthUser,
        /// VMwareAuthPass and VMwareDataCenter give it.
        /// </summary>
        public StatusPDto ChangeVmMacAddress(VmMacAddressPDto mac)
        {
            var settings = System.Configuration.ConfigurationManager.AppSettings;
            // Without the appSettings entries these values are null. No FingerPrints are set, so
            // only a certificate without policy errors is accepted.
            var server = new VirtualizationServerPDto { APIUrl = settings["VMwareApiUrl"], AuthUser = settings["VMwareAuthUser"], AuthPass = settings["VMwareAuthPass"], DataCenter = settings["VMwareDataCenter"] };
            return Run(server, new StatusPDto(), r =>
            {
                var vm = FindVm(null, mac.VirtualMachineName);
                var nics = Config(vm).hardware.device.OfType<VirtualEthernetCard>().ToList();
                // IsPrivate takes the last adapter in device order; otherwise the first adapter is
                // used.
                var nic = mac.IsPrivate ? nics.LastOrDefault() : nics.FirstOrDefault();
                if (nic == null) throw new VMWareFault("NotFound", "The machine has no network adapter");
                nic.macAddress = mac.MACAddress;
                // The manual address type makes vSphere keep the given MAC instead of assigning
                // one. The adapter read from the config is edited in place and sent back.
                nic.addressType = "manual";
                Wait(_service.ReconfigVM_Task(vm, new VirtualMachineConfigSpec { deviceChange = new[] { new VirtualDeviceConfigSpec { operation = VirtualDeviceConfigSpecOperation.edit, operationSpecified = true, device = nic } } }));
            });
        }

        #endregion
    }
}
