// Stand-in for the VMware vSphere SDK's VimService (a vCenter commands other machines and cannot be had here):
// a plain in-memory vCenter in this process, with only the methods ServiceUtilV25 and VMWareBase (016) call.
// Its inventory (datacenters with a host, datastores, networks, folders, virtual machines with configuration,
// power state, snapshots, guest name, IP and MAC addresses, tasks that finish at once) lives as long as the
// program. It is seeded from vcenter.xml beside this assembly, which also holds the one login it accepts. A
// datastore's files are a folder of this machine (the seed's path, relative to the file). Guest customization is
// applied at the next power-on, as vSphere does; the guest's tools run while the machine is on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;

namespace Vim25Api
{
    public class VimService
    {
        /// <summary>
        /// Url and CookieContainer are never read in this stub. The real client sends every call to
        /// Url and keeps its session cookie in CookieContainer. Here the session lives in the
        /// _session field of this instance only.
        /// </summary>
        public string Url { get; set; }
        public CookieContainer CookieContainer { get; set; }

        UserSession _session;
        readonly Dictionary<string, Mo> _views = new Dictionary<string, Mo>();
        readonly Dictionary<string, PropertyFilterSpec> _filters = new Dictionary<string, PropertyFilterSpec>();
        int _version;

        #region Inventory

        class Mo
        {
            public readonly ManagedObjectReference Ref;
            public readonly Dictionary<string, object> Props = new Dictionary<string, object>();
            public Mo(string type, string id, string name) { Ref = new ManagedObjectReference { type = type, Value = id }; if (name != null) Props["name"] = name; }
            public object this[string key] { get { object v; Props.TryGetValue(key, out v); return v is Func<object> f ? f() : v; } set { Props[key] = value; } }
            public string Name => (string)this["name"];
        }

        static readonly object Sync = new object();
        static Dictionary<string, Mo> _objects;
        static XElement _settings;
        static int _nextId;

        static Mo Add(string type, string name, Mo parent = null)
        {
            var mo = new Mo(type, type.ToLowerInvariant() + "-" + (++_nextId), name);
            _objects[mo.Ref.Value] = mo;
            if (parent != null) { mo["parent"] = parent.Ref; parent["childEntity"] = Refs(parent["childEntity"]).Concat(new[] { mo.Ref }).ToArray(); }
            return mo;
        }

        static ManagedObjectReference[] Refs(object value) => value as ManagedObjectReference[] ?? new ManagedObjectReference[0];

        static void Load()
        {
            if (_objects != null) return;
            _objects = new Dictionary<string, Mo>();
            var file = Path.Combine(Path.GetDirectoryName(typeof(VimService).Assembly.Location), "vcenter.xml");
            _settings = XElement.Load(file);
            var root = Add("Folder", "Datacenters");
            _objects["ServiceInstance"] = new Mo("ServiceInstance", "ServiceInstance", null);
            _objects["guestOperationsManager"] = new Mo("GuestOperationsManager", "guestOperationsManager", null);
            _objects["guestOperationsManager"]["authManager"] = new ManagedObjectReference { type = "GuestAuthManager", Value = "guestOperationsAuthManager" };
            foreach (var dcx in _settings.Elements("datacenter"))
            {
                var dc = Add("Datacenter", (string)dcx.Attribute("name"), root);
                var vmFolder = Add("Folder", "vm"); var hostFolder = Add("Folder", "host");
                dc["vmFolder"] = vmFolder.Ref; dc["hostFolder"] = hostFolder.Ref;
                var dsList = dcx.Elements("datastore").Select(x => AddDatastore(x, Path.GetDirectoryName(file))).ToList();
                var nets = dcx.Elements("network").Select(x => Add("Network", (string)x.Attribute("name"))).ToList();
                dc["datastore"] = dsList.Select(d => d.Ref).ToArray();
                dc["network"] = nets.Select(n => n.Ref).ToArray();
                var cr = Add("ComputeResource", (string)dcx.Element("host").Attribute("name"), hostFolder);
                var host = Add("HostSystem", cr.Name); var pool = Add("ResourcePool", "Resources");
                cr["host"] = new[] { host.Ref }; cr["resourcePool"] = pool.Ref;
                foreach (var vx in dcx.Elements("vm"))
                {
                    var ds = dsList.First(d => d.Name == (string)vx.Attribute("datastore"));
                    var net = nets.First(n => n.Name == (string)vx.Attribute("network"));
                    var spec = new VirtualMachineConfigSpec
                    {
                        name = (string)vx.Attribute("name"), guestId = (string)vx.Attribute("guestId"),
                        files = new VirtualMachineFileInfo { vmPathName = "[" + ds.Name + "]" },
                        numCPUs = (int)vx.Attribute("numCPU"), memoryMB = (int)vx.Attribute("memoryMB"),
                        deviceChange = new[]
                        {
                            new VirtualDeviceConfigSpec { operation = VirtualDeviceConfigSpecOperation.add, fileOperation = VirtualDeviceConfigSpecFileOperation.create, fileOperationSpecified = true,
                                device = new VirtualDisk { capacityInKB = (long)vx.Attribute("diskGB") * 1024 * 1024, backing = new VirtualDiskFlatVer2BackingInfo { thinProvisioned = true } } },
                            new VirtualDeviceConfigSpec { operation = VirtualDeviceConfigSpecOperation.add, device = new VirtualVmxnet3 { backing = new VirtualEthernetCardNetworkBackingInfo { deviceName = net.Name, network = net.Ref } } }
                        }
                    };
                    var vm = CreateVm(vmFolder, spec, pool);
                    ((VirtualMachineConfigInfo)vm["config"]).template = (bool?)vx.Attribute("template") ?? false;
                    vm["_guestUser"] = (string)vx.Attribute("guestUser"); vm["_guestPassword"] = (string)vx.Attribute("guestPassword");
                }
            }
            _objects["ServiceInstance"]["_root"] = root.Ref;
        }

        static Mo AddDatastore(XElement x, string baseDir)
        {
            var ds = Add("Datastore", (string)x.Attribute("name"));
            var path = Path.GetFullPath(Path.Combine(baseDir, (string)x.Attribute("path")));
            Directory.CreateDirectory(path);
            long capacity = (long)x.Attribute("capacityGB") << 30;
            ds["_path"] = path;
            ds["summary"] = (Func<object>)(() => new DatastoreSummary
            {
                datastore = ds.Ref, name = ds.Name, type = (string)x.Attribute("type") ?? "VMFS",
                freeSpace = capacity - new DirectoryInfo(path).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length)
            });
            var browser = Add("HostDatastoreBrowser", null);
            browser["_datastore"] = ds.Ref;
            ds["browser"] = browser.Ref;
            return ds;
        }

        static Mo Get(ManagedObjectReference r, string type = null)
        {
            Mo mo;
            if (r == null || !_objects.TryGetValue(r.Value ?? "", out mo) || (type != null && mo.Ref.type != type))
                throw Fault("ManagedObjectNotFound", "The object " + (r == null ? "(null)" : r.type + ":" + r.Value) + " has already been deleted or has not been completely created");
            return mo;
        }

        static SoapException Fault(string code, string message) => new SoapException(message, new XmlQualifiedName(code, "urn:vim25"));

        #endregion

        #region Session and property collector

        T Run<T>(Func<T> work, bool login = true)
        {
            lock (Sync)
            {
                Load();
                if (login && _session == null) throw Fault("NotAuthenticated", "The session is not authenticated.");
                return work();
            }
        }

        void Run(Action work) => Run<object>(() => { work(); return null; });

        /// <summary>
        /// The argument is ignored, and only the root folder and six manager references are filled
        /// in. A real server's ServiceContent also carries about and many more manager references.
        /// </summary>
        public ServiceContent RetrieveServiceContent(ManagedObjectReference serviceInstance) => Run(() => new ServiceContent
        {
            rootFolder = (ManagedObjectReference)_objects["ServiceInstance"]["_root"],
            propertyCollector = new ManagedObjectReference { type = "PropertyCollector", Value = "propertyCollector" },
            viewManager = new ManagedObjectReference { type = "ViewManager", Value = "ViewManager" },
            sessionManager = new ManagedObjectReference { type = "SessionManager", Value = "SessionManager" },
            searchIndex = new ManagedObjectReference { type = "SearchIndex", Value = "SearchIndex" },
            fileManager = new ManagedObjectReference { type = "FileManager", Value = "FileManager" },
            guestOperationsManager = new ManagedObjectReference { type = "GuestOperationsManager", Value = "guestOperationsManager" }
        }, false);

        /// <summary>
        /// The locale is ignored. Success only sets this instance's _session, so another VimService
        /// instance stays unauthenticated even with the same CookieContainer, unlike the real
        /// client, whose session travels in the cookie.
        /// </summary>
        public UserSession Login(ManagedObjectReference sessionManager, string userName, string password, string locale) => Run(() =>
        {
            if (userName != (string)_settings.Attribute("user") || password != (string)_settings.Attribute("password"))
                throw Fault("InvalidLogin", "Cannot complete login due to an incorrect user name or password.");
            return _session = new UserSession { key = Guid.NewGuid().ToString(), userName = userName, loginTime = DateTime.UtcNow };
        }, false);

        public void Logout(ManagedObjectReference sessionManager) => Run(() => { _session = null; });

        public ManagedObjectReference CreateContainerView(ManagedObjectReference viewManager, ManagedObjectReference container, string[] type, bool recursive) => Run(() =>
        {
            var found = new List<ManagedObjectReference>();
            Action<Mo> walk = null;
            walk = c =>
            {
                foreach (var child in Children(c))
                {
                    if (type == null || type.Any(t => IsA(child.Ref.type, t))) found.Add(child.Ref);
                    if (recursive) walk(child);
                }
            };
            walk(Get(container));
            var view = new Mo("ContainerView", "session[" + _session.key + "]view-" + (_views.Count + 1), null);
            view["view"] = found.ToArray();
            _views[view.Ref.Value] = view;
            return view.Ref;
        });

        static IEnumerable<Mo> Children(Mo container)
        {
            var refs = container.Ref.type == "Datacenter" ? new[] { (ManagedObjectReference)container["vmFolder"], (ManagedObjectReference)container["hostFolder"] } : Refs(container["childEntity"]);
            return refs.Select(r => _objects[r.Value]);
        }

        static readonly string[] Entities = { "Folder", "Datacenter", "VirtualMachine", "Datastore", "Network", "ComputeResource", "HostSystem", "ResourcePool" };

        static bool IsA(string type, string wanted) => type == wanted || (wanted == "ManagedEntity" && Entities.Contains(type));

        Mo Find(ManagedObjectReference r)
        {
            Mo view;
            return r != null && _views.TryGetValue(r.Value ?? "", out view) ? view : Get(r);
        }

        object Value(Mo mo, string path)
        {
            object value = mo[path.Split('.')[0]];
            foreach (var part in path.Split('.').Skip(1))
                value = value?.GetType().GetField(part)?.GetValue(value);
            return value;
        }

        public ObjectContent[] RetrieveProperties(ManagedObjectReference collector, PropertyFilterSpec[] specSet) => Run(() =>
        {
            var result = new List<ObjectContent>();
            foreach (var spec in specSet)
            {
                var named = new Dictionary<string, TraversalSpec>();
                Action<SelectionSpec[]> collect = null;
                collect = set => { foreach (var t in (set ?? new SelectionSpec[0]).OfType<TraversalSpec>()) if (t.name == null || !named.ContainsKey(t.name)) { if (t.name != null) named[t.name] = t; collect(t.selectSet); } };
                foreach (var o in spec.objectSet) collect(o.selectSet);
                var seen = new HashSet<string>();
                var walked = new HashSet<string>();
                var reached = new List<Mo>();
                Action<Mo, bool, SelectionSpec[]> visit = null;
                visit = (mo, skip, select) =>
                {
                    if (!skip && seen.Add(mo.Ref.Value)) reached.Add(mo);
                    if (!walked.Add(mo.Ref.Value + "|" + RuntimeHelpers.GetHashCode(select))) return;
                    foreach (var s in select ?? new SelectionSpec[0])
                    {
                        TraversalSpec t = s as TraversalSpec;
                        if (t == null && !named.TryGetValue(s.name ?? "", out t)) continue;
                        if (!IsA(mo.Ref.type, t.type)) continue;
                        var next = mo[t.path];
                        foreach (var r in next as ManagedObjectReference[] ?? (next is ManagedObjectReference one ? new[] { one } : new ManagedObjectReference[0]))
                        {
                            Mo child;
                            if (_objects.TryGetValue(r.Value, out child)) visit(child, t.skip, t.selectSet);
                        }
                    }
                };
                foreach (var o in spec.objectSet) visit(Find(o.obj), o.skip, o.selectSet);
                foreach (var mo in reached)
                {
                    var props = spec.propSet.Where(p => IsA(mo.Ref.type, p.type))
                        .SelectMany(p => p.all ? mo.Props.Keys.Where(k => !k.StartsWith("_")) : p.pathSet ?? new string[0]).Distinct()
                        .Select(p => new DynamicProperty { name = p, val = Copy(Value(mo, p)) }).Where(p => p.val != null).ToArray();
                    if (spec.propSet.Any(p => IsA(mo.Ref.type, p.type))) result.Add(new ObjectContent { obj = mo.Ref, propSet = props });
                }
            }
            return result.Count == 0 ? null : result.ToArray();
        });

        /// <summary>
        /// The options are ignored, and every matching object comes back in one result with no
        /// token. A real server honours maxObjects, returns a token, and expects
        /// ContinueRetrievePropertiesEx for the rest.
        /// </summary>
        public RetrieveResult RetrievePropertiesEx(ManagedObjectReference collector, PropertyFilterSpec[] specSet, RetrieveOptions options) =>
            new RetrieveResult { objects = RetrieveProperties(collector, specSet) };

        /// <summary>
        /// partialUpdates is ignored. The spec is stored under a new id, and WaitForUpdatesEx reads
        /// only each spec's objectSet objects and pathSet names, not its traversal specs.
        /// </summary>
        public ManagedObjectReference CreateFilter(ManagedObjectReference collector, PropertyFilterSpec spec, bool partialUpdates) => Run(() =>
        {
            var id = "session[" + _session.key + "]filter-" + (_filters.Count + 1);
            _filters[id] = spec;
            return new ManagedObjectReference { type = "PropertyFilter", Value = id };
        });

        public void DestroyPropertyFilter(ManagedObjectReference filter) => Run(() => { _filters.Remove(filter.Value); });

        /// <summary>Every change here is done when its call returns: the first wait (empty version) gives the
        /// filters' objects with their values, a later one finds nothing new and answers null.</summary>
        public UpdateSet WaitForUpdatesEx(ManagedObjectReference collector, string version, WaitOptions options) => Run(() =>
        {
            if (!string.IsNullOrEmpty(version)) return null;
            return new UpdateSet
            {
                version = (++_version).ToString(),
                filterSet = _filters.Select(f => new PropertyFilterUpdate
                {
                    objectSet = f.Value.objectSet.Select(o =>
                    {
                        Mo mo;
                        if (!_objects.TryGetValue(o.obj.Value, out mo)) return new ObjectUpdate { kind = ObjectUpdateKind.leave, obj = o.obj };
                        return new ObjectUpdate
                        {
                            kind = ObjectUpdateKind.enter, obj = mo.Ref,
                            changeSet = f.Value.propSet.SelectMany(p => p.pathSet).Select(p => new PropertyChange { name = p, op = PropertyChangeOp.assign, val = Copy(Value(mo, p)) }).ToArray()
                        };
                    }).ToArray()
                }).ToArray()
            };
        });

        /// <summary>
        /// The datacenter and vmSearch arguments are ignored, so every virtual machine in every
        /// datacenter is searched. The real call narrows to the given datacenter, and with vmSearch
        /// false it looks for hosts instead.
        /// </summary>
        public ManagedObjectReference FindByUuid(ManagedObjectReference searchIndex, ManagedObjectReference datacenter, string uuid, bool vmSearch) => Run(() =>
            _objects.Values.Where(m => m.Ref.type == "VirtualMachine").FirstOrDefault(m => string.Equals(((VirtualMachineConfigInfo)m["config"]).uuid, uuid, StringComparison.OrdinalIgnoreCase))?.Ref);

        #endregion

        #region Tasks

        /// <summary>
        /// The work runs inside this call, so a fault becomes an error state on the finished task.
        /// Its error carries only the message, where a real task's error also holds the fault
        /// object itself.
        /// </summary>
        ManagedObjectReference Task(ManagedObjectReference entity, Func<object> work) => Run(() =>
        {
            var task = Add("Task", null);
            var info = new TaskInfo { key = task.Ref.Value, entity = entity };
            try { info.result = work(); info.state = TaskInfoState.success; }
            catch (SoapException e) { info.state = TaskInfoState.error; info.error = new LocalizedMethodFault { localizedMessage = e.Message }; }
            task["info"] = info;
            return task.Ref;
        });

        static Mo Vm(ManagedObjectReference vm) => Get(vm, "VirtualMachine");
        static VirtualMachineConfigInfo Config(Mo vm) => (VirtualMachineConfigInfo)vm["config"];
        static VirtualMachineRuntimeInfo Runtime(Mo vm) => (VirtualMachineRuntimeInfo)vm["runtime"];

        static void Need(Mo vm, params VirtualMachinePowerState[] states)
        {
            if (!states.Contains(Runtime(vm).powerState))
                throw Fault("InvalidPowerState", "The attempted operation cannot be performed in the current state (" + Runtime(vm).powerState + ").");
        }

        static string LocalPath(string datastorePath)
        {
            var close = datastorePath?.IndexOf(']') ?? -1;
            var name = close > 0 ? datastorePath.Substring(1, close - 1) : null;
            var ds = _objects.Values.FirstOrDefault(m => m.Ref.type == "Datastore" && m.Name == name);
            if (ds == null) throw Fault("InvalidDatastorePath", "Invalid datastore path '" + datastorePath + "'.");
            var rest = datastorePath.Substring(close + 1).Trim();
            if (rest.Split('/').Contains("..")) throw Fault("InvalidDatastorePath", "Invalid datastore path '" + datastorePath + "'.");
            return Path.Combine((string)ds["_path"], rest);
        }

        static string NewMac() => "00:50:56:" + string.Join(":", Guid.NewGuid().ToByteArray().Take(3).Select(b => (b & 0x3f).ToString("x2")));

        static Mo CreateVm(Mo folder, VirtualMachineConfigSpec spec, Mo pool)
        {
            var vmFolder = spec.files.vmPathName.TrimEnd().EndsWith("]") ? spec.files.vmPathName + " " + spec.name : Path.GetDirectoryName(spec.files.vmPathName.Replace('\\', '/'));
            if (Children(folder).Any(c => c.Name == spec.name)) throw Fault("DuplicateName", "The name '" + spec.name + "' already exists.");
            var local = LocalPath(vmFolder);
            var vm = Add("VirtualMachine", spec.name, folder);
            vm["config"] = new VirtualMachineConfigInfo
            {
                name = spec.name, uuid = Guid.NewGuid().ToString(), guestId = spec.guestId, guestFullName = spec.guestId, createDate = DateTime.UtcNow,
                files = new VirtualMachineFileInfo { vmPathName = vmFolder + "/" + spec.name + ".vmx" }, hardware = new VirtualHardware { device = new VirtualDevice[0] }
            };
            vm["runtime"] = new VirtualMachineRuntimeInfo { powerState = VirtualMachinePowerState.poweredOff };
            vm["guest"] = new GuestInfo { toolsRunningStatus = "guestToolsNotRunning", net = new GuestNicInfo[0] };
            vm["resourcePool"] = pool.Ref;
            vm["_hostName"] = spec.name;
            vm["summary"] = (Func<object>)(() => new VirtualMachineSummary { quickStats = QuickStats(vm) });
            Directory.CreateDirectory(local);
            Reconfigure(vm, spec);
            return vm;
        }

        static VirtualMachineQuickStats QuickStats(Mo vm)
        {
            var on = Runtime(vm).powerState == VirtualMachinePowerState.poweredOn;
            return new VirtualMachineQuickStats
            {
                guestMemoryUsage = on ? Config(vm).hardware.memoryMB : 0,
                uptimeSeconds = on ? (int)(DateTime.UtcNow - Runtime(vm).bootTime.Value).TotalSeconds : 0
            };
        }

        static void Reconfigure(Mo vm, VirtualMachineConfigSpec spec)
        {
            var config = Config(vm);
            if (spec.numCPUsSpecified || spec.numCPUs > 0) config.hardware.numCPU = spec.numCPUs;
            if (spec.memoryMBSpecified || spec.memoryMB > 0) config.hardware.memoryMB = (int)spec.memoryMB;
            if (spec.guestId != null) config.guestId = config.guestFullName = spec.guestId;
            var devices = config.hardware.device.ToList();
            var folder = config.files.vmPathName.Substring(0, config.files.vmPathName.LastIndexOf('/'));
            foreach (var change in Copy(spec.deviceChange) ?? new VirtualDeviceConfigSpec[0])
            {
                var old = devices.FirstOrDefault(d => d.key == change.device.key && change.operation != VirtualDeviceConfigSpecOperation.add);
                if (change.operation != VirtualDeviceConfigSpecOperation.add && old == null) throw Fault("InvalidDeviceSpec", "Invalid configuration for device '" + change.device.key + "'.");
                if (change.device is VirtualDisk disk && change.operation == VirtualDeviceConfigSpecOperation.edit && disk.capacityInKB < ((VirtualDisk)old).capacityInKB)
                    throw Fault("InvalidDeviceSpec", "The disk cannot be made smaller.");
                devices.Remove(old);
                if (change.operation == VirtualDeviceConfigSpecOperation.remove) continue;
                if (change.operation == VirtualDeviceConfigSpecOperation.add)
                    change.device.key = devices.Where(d => d is VirtualDisk == change.device is VirtualDisk).Select(d => d.key).DefaultIfEmpty(change.device is VirtualDisk ? 1999 : 3999).Max() + 1;
                if (change.device is VirtualDisk added && change.fileOperationSpecified && change.fileOperation == VirtualDeviceConfigSpecFileOperation.create)
                {
                    var backing = (VirtualDeviceFileBackingInfo)added.backing;
                    backing.fileName = folder + "/" + config.name + (change.device.key == 2000 ? "" : "_" + (change.device.key - 2000)) + ".vmdk";
                    backing.datastore = _objects.Values.First(m => m.Ref.type == "Datastore" && backing.fileName.StartsWith("[" + m.Name + "]")).Ref;
                }
                if (change.device is VirtualEthernetCard nic && string.IsNullOrEmpty(nic.macAddress)) { nic.macAddress = NewMac(); nic.addressType = "generated"; }
                change.device.deviceInfo = new Description { label = (change.device is VirtualDisk ? "Hard disk " : "Network adapter ") + (change.device.key % 1000 + 1) };
                devices.Add(change.device);
            }
            config.hardware.device = devices.ToArray();
            WriteFiles(vm);
        }

        /// <summary>The machine's files on its datastore: the .vmx (its settings as key = value lines) and one
        /// descriptor per disk.</summary>
        static void WriteFiles(Mo vm)
        {
            var c = Config(vm);
            var vmx = new List<string> { "displayName = \"" + c.name + "\"", "guestOS = \"" + c.guestId + "\"", "numvcpus = \"" + c.hardware.numCPU + "\"", "memSize = \"" + c.hardware.memoryMB + "\"", "uuid.bios = \"" + c.uuid + "\"" };
            foreach (var d in c.hardware.device)
            {
                if (d is VirtualDisk disk)
                {
                    var file = ((VirtualDeviceFileBackingInfo)disk.backing).fileName;
                    vmx.Add("scsi0:" + (d.key - 2000) + ".fileName = \"" + Path.GetFileName(file) + "\"");
                    File.WriteAllText(LocalPath(file), "# Disk DescriptorFile\ncreateType=\"vmfs\"\nRW " + disk.capacityInKB * 2 + " VMFS \"" + Path.GetFileNameWithoutExtension(file) + "-flat.vmdk\"\n");
                }
                else if (d is VirtualEthernetCard nic)
                    vmx.Add("ethernet" + (d.key - 4000) + ".address = \"" + nic.macAddress + "\"");
            }
            File.WriteAllLines(LocalPath(c.files.vmPathName), vmx);
        }

        public ManagedObjectReference CreateVM_Task(ManagedObjectReference folder, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) =>
            Task(folder, () => CreateVm(Get(folder, "Folder"), config, Get(pool, "ResourcePool")).Ref);

        /// <summary>
        /// The spec's location.datastore, location.pool and config are used. Its powerOn, template
        /// and customization fields are ignored: the clone always starts powered off, as a machine,
        /// and without customization.
        /// </summary>
        public ManagedObjectReference CloneVM_Task(ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) => Task(vm, () =>
        {
            var source = Vm(vm); var c = Config(source);
            var ds = spec.location?.datastore != null ? Get(spec.location.datastore, "Datastore") : _objects[((VirtualDeviceFileBackingInfo)c.hardware.device.OfType<VirtualDisk>().First().backing).datastore.Value];
            var copy = CreateVm(Get(folder, "Folder"), new VirtualMachineConfigSpec { name = name, guestId = c.guestId, files = new VirtualMachineFileInfo { vmPathName = "[" + ds.Name + "]" }, numCPUs = c.hardware.numCPU, memoryMB = c.hardware.memoryMB },
                spec.location?.pool != null ? Get(spec.location.pool, "ResourcePool") : _objects[((ManagedObjectReference)source["resourcePool"]).Value]);
            Reconfigure(copy, new VirtualMachineConfigSpec
            {
                deviceChange = c.hardware.device.Select(d => new VirtualDeviceConfigSpec
                {
                    operation = VirtualDeviceConfigSpecOperation.add, fileOperationSpecified = d is VirtualDisk, device = d is VirtualDisk disk
                        ? new VirtualDisk { capacityInKB = disk.capacityInKB, backing = new VirtualDiskFlatVer2BackingInfo { thinProvisioned = true } }
                        : (VirtualDevice)new VirtualVmxnet3 { backing = d.backing }
                }).ToArray()
            });
            if (spec.config != null) Reconfigure(copy, spec.config);
            copy["_guestUser"] = source["_guestUser"]; copy["_guestPassword"] = source["_guestPassword"];
            return copy.Ref;
        });

        /// <summary>
        /// Only a virtual machine can be destroyed here, since any other object fails with
        /// ManagedObjectNotFound. The real Destroy_Task works on any managed entity, such as a
        /// folder.
        /// </summary>
        public ManagedObjectReference Destroy_Task(ManagedObjectReference obj) => Task(obj, () =>
        {
            var vm = Vm(obj);
            Need(vm, VirtualMachinePowerState.poweredOff);
            var parent = _objects[((ManagedObjectReference)vm["parent"]).Value];
            parent["childEntity"] = Refs(parent["childEntity"]).Where(r => r.Value != obj.Value).ToArray();
            foreach (var snapshot in _objects.Values.Where(m => m.Ref.type == "VirtualMachineSnapshot" && ((ManagedObjectReference)m["vm"]).Value == obj.Value).ToList()) _objects.Remove(snapshot.Ref.Value);
            _objects.Remove(obj.Value);
            var folder = LocalPath(Config(vm).files.vmPathName.Substring(0, Config(vm).files.vmPathName.LastIndexOf('/')));
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            return null;
        });

        static void PowerOn(Mo vm)
        {
            Need(vm, VirtualMachinePowerState.poweredOff, VirtualMachinePowerState.suspended);
            var guest = (GuestInfo)vm["guest"];
            if (Runtime(vm).powerState == VirtualMachinePowerState.poweredOff)
            {
                Runtime(vm).bootTime = DateTime.UtcNow;
                if (vm["_customization"] is CustomizationSpec spec) ApplyCustomization(vm, spec);
                vm.Props.Remove("_customization");
            }
            Runtime(vm).powerState = VirtualMachinePowerState.poweredOn;
            var nics = Config(vm).hardware.device.OfType<VirtualEthernetCard>().ToList();
            var ips = (Dictionary<string, string[]>)vm["_ips"] ?? new Dictionary<string, string[]>();
            guest.net = nics.Select(n => new GuestNicInfo { macAddress = n.macAddress, ipAddress = ips.ContainsKey(n.macAddress) ? ips[n.macAddress] : new string[0] }).ToArray();
            guest.ipAddress = guest.net.SelectMany(n => n.ipAddress).FirstOrDefault();
            guest.hostName = (string)vm["_hostName"];
            guest.toolsRunningStatus = "guestToolsRunning";
        }

        static void Stop(Mo vm, VirtualMachinePowerState state)
        {
            Runtime(vm).powerState = state;
            if (state == VirtualMachinePowerState.poweredOff) Runtime(vm).bootTime = null;
            vm["guest"] = new GuestInfo { toolsRunningStatus = "guestToolsNotRunning", hostName = ((GuestInfo)vm["guest"]).hostName, net = new GuestNicInfo[0] };
        }

        public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference vm, ManagedObjectReference host) => Task(vm, () => { PowerOn(Vm(vm)); return null; });

        public ManagedObjectReference PowerOffVM_Task(ManagedObjectReference vm) => Task(vm, () =>
        {
            Need(Vm(vm), VirtualMachinePowerState.poweredOn, VirtualMachinePowerState.suspended);
            Stop(Vm(vm), VirtualMachinePowerState.poweredOff);
            return null;
        });

        public ManagedObjectReference SuspendVM_Task(ManagedObjectReference vm) => Task(vm, () =>
        {
            Need(Vm(vm), VirtualMachinePowerState.poweredOn);
            Stop(Vm(vm), VirtualMachinePowerState.suspended);
            return null;
        });

        public ManagedObjectReference ResetVM_Task(ManagedObjectReference vm) => Task(vm, () =>
        {
            Need(Vm(vm), VirtualMachinePowerState.poweredOn);
            Stop(Vm(vm), VirtualMachinePowerState.poweredOff);
            PowerOn(Vm(vm));
            return null;
        });

        static void NeedTools(Mo vm)
        {
            if (((GuestInfo)vm["guest"]).toolsRunningStatus != "guestToolsRunning") throw Fault("ToolsUnavailable", "Cannot complete operation because VMware Tools is not running in this virtual machine.");
        }

        /// <summary>
        /// The machine is off when this call returns. With the real service, ShutdownGuest only
        /// asks the guest to shut down and returns before it has done so; RebootGuest likewise
        /// returns before the guest restarts.
        /// </summary>
        public void ShutdownGuest(ManagedObjectReference vm) => Run(() => { NeedTools(Vm(vm)); Stop(Vm(vm), VirtualMachinePowerState.poweredOff); });

        public void RebootGuest(ManagedObjectReference vm) => Run(() => { NeedTools(Vm(vm)); Stop(Vm(vm), VirtualMachinePowerState.poweredOff); PowerOn(Vm(vm)); });

        public ManagedObjectReference ReconfigVM_Task(ManagedObjectReference vm, VirtualMachineConfigSpec spec) => Task(vm, () => { Reconfigure(Vm(vm), spec); return null; });

        #endregion

        #region Snapshots

        /// <summary>What the guest keeps on its disk, which a snapshot holds and a revert restores.</summary>
        static readonly string[] GuestDisk = { "_hostName", "_guestPassword", "_ips" };

        static T Copy<T>(T value)
        {
            if (value == null || value is string || value.GetType().IsValueType || value is ManagedObjectReference) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i)), i);
                return (T)(object)copy;
            }
            var clone = Activator.CreateInstance(value.GetType());
            foreach (var field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) field.SetValue(clone, Copy(field.GetValue(value)));
            return (T)clone;
        }

        static IEnumerable<VirtualMachineSnapshotTree> Flatten(IEnumerable<VirtualMachineSnapshotTree> trees) =>
            (trees ?? new VirtualMachineSnapshotTree[0]).SelectMany(t => new[] { t }.Concat(Flatten(t.childSnapshotList)));

        /// <summary>
        /// The description and quiesce arguments are not kept, so the snapshot tree entry has no
        /// description. In vSphere, VirtualMachineSnapshotTree carries the description given here.
        /// </summary>
        public ManagedObjectReference CreateSnapshot_Task(ManagedObjectReference vm, string name, string description, bool memory, bool quiesce) => Task(vm, () =>
        {
            var mo = Vm(vm);
            var info = (VirtualMachineSnapshotInfo)mo["snapshot"] ?? new VirtualMachineSnapshotInfo { rootSnapshotList = new VirtualMachineSnapshotTree[0] };
            var snapshot = Add("VirtualMachineSnapshot", name);
            snapshot["vm"] = vm; snapshot["config"] = Copy(Config(mo));
            snapshot["_power"] = memory ? Runtime(mo).powerState : VirtualMachinePowerState.poweredOff;
            foreach (var key in GuestDisk) snapshot[key] = mo[key];
            var tree = new VirtualMachineSnapshotTree { snapshot = snapshot.Ref, name = name, createTime = DateTime.UtcNow, childSnapshotList = new VirtualMachineSnapshotTree[0] };
            var parent = Flatten(info.rootSnapshotList).FirstOrDefault(t => t.snapshot.Value == info.currentSnapshot?.Value);
            if (parent == null) info.rootSnapshotList = info.rootSnapshotList.Concat(new[] { tree }).ToArray();
            else parent.childSnapshotList = parent.childSnapshotList.Concat(new[] { tree }).ToArray();
            info.currentSnapshot = snapshot.Ref;
            mo["snapshot"] = info;
            return snapshot.Ref;
        });

        public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference snapshot, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) => Task(snapshot, () =>
        {
            var snap = Get(snapshot, "VirtualMachineSnapshot");
            var vm = Vm((ManagedObjectReference)snap["vm"]);
            if (Runtime(vm).powerState != VirtualMachinePowerState.poweredOff) Stop(vm, VirtualMachinePowerState.poweredOff);
            vm["config"] = Copy((VirtualMachineConfigInfo)snap["config"]);
            foreach (var key in GuestDisk) vm[key] = snap[key];
            WriteFiles(vm);
            ((VirtualMachineSnapshotInfo)vm["snapshot"]).currentSnapshot = snapshot;
            if ((VirtualMachinePowerState)snap["_power"] == VirtualMachinePowerState.poweredOn && !suppressPowerOn) PowerOn(vm);
            return null;
        });

        /// <summary>
        /// The consolidate argument is ignored, as the datastore holds no delta disks to merge.
        /// </summary>
        public ManagedObjectReference RemoveSnapshot_Task(ManagedObjectReference snapshot, bool removeChildren, bool consolidate, bool consolidateSpecified) => Task(snapshot, () =>
        {
            var snap = Get(snapshot, "VirtualMachineSnapshot");
            var vm = Vm((ManagedObjectReference)snap["vm"]);
            var info = (VirtualMachineSnapshotInfo)vm["snapshot"];
            Func<VirtualMachineSnapshotTree[], VirtualMachineSnapshotTree[]> prune = null;
            prune = list => list.SelectMany(t =>
            {
                if (t.snapshot.Value != snapshot.Value) { t.childSnapshotList = prune(t.childSnapshotList); return new[] { t }; }
                foreach (var gone in removeChildren ? Flatten(new[] { t }) : new[] { t }) _objects.Remove(gone.snapshot.Value);
                return removeChildren ? new VirtualMachineSnapshotTree[0] : t.childSnapshotList;
            }).ToArray();
            var parent = Flatten(info.rootSnapshotList).FirstOrDefault(t => t.childSnapshotList.Any(c => c.snapshot.Value == snapshot.Value));
            info.rootSnapshotList = prune(info.rootSnapshotList);
            if (!_objects.ContainsKey(info.currentSnapshot?.Value ?? "")) info.currentSnapshot = parent?.snapshot;
            vm["snapshot"] = info.rootSnapshotList.Length == 0 ? null : info;
            return null;
        });

        #endregion

        #region Guest customization and guest authentication

        public ManagedObjectReference CustomizeVM_Task(ManagedObjectReference vm, CustomizationSpec spec) => Task(vm, () =>
        {
            var mo = Vm(vm);
            Need(mo, VirtualMachinePowerState.poweredOff);
            var macs = Config(mo).hardware.device.OfType<VirtualEthernetCard>().Select(n => n.macAddress).ToList();
            var unknown = (spec.nicSettingMap ?? new CustomizationAdapterMapping[0]).FirstOrDefault(m => m.macAddress != null && !macs.Contains(m.macAddress));
            if (unknown != null) throw Fault("CustomizationFault", "No network adapter has the MAC address " + unknown.macAddress + ".");
            if (spec.identity is CustomizationSysprep != (Config(mo).guestId ?? "").StartsWith("win"))
                throw Fault("CustomizationFault", "The customization identity does not match the guest operating system " + Config(mo).guestId + ".");
            mo["_customization"] = Copy(spec);
            return null;
        });

        static void ApplyCustomization(Mo vm, CustomizationSpec spec)
        {
            var name = spec.identity is CustomizationSysprep sysprep ? sysprep.userData?.computerName : ((CustomizationLinuxPrep)spec.identity).hostName;
            if (name is CustomizationFixedName fixedName) vm["_hostName"] = fixedName.name;
            var password = (spec.identity as CustomizationSysprep)?.guiUnattended?.password?.value;
            if (password != null) vm["_guestPassword"] = password;
            var macs = Config(vm).hardware.device.OfType<VirtualEthernetCard>().Select(n => n.macAddress).ToList();
            var maps = spec.nicSettingMap ?? new CustomizationAdapterMapping[0];
            vm["_ips"] = maps.Select((m, i) => new { mac = m.macAddress ?? (i < macs.Count ? macs[i] : null), ip = (m.adapter?.ip as CustomizationFixedIp)?.ipAddress })
                .Where(m => m.mac != null).ToDictionary(m => m.mac, m => m.ip == null ? new string[0] : new[] { m.ip });
        }

        public bool ValidateCredentialsInGuest(ManagedObjectReference authManager, ManagedObjectReference vm, GuestAuthentication auth) => Run(() =>
        {
            var mo = Vm(vm);
            NeedTools(mo);
            var login = auth as NamePasswordAuthentication;
            if (login == null || !string.Equals(login.username, (string)mo["_guestUser"], StringComparison.OrdinalIgnoreCase) || login.password != (string)mo["_guestPassword"])
                throw Fault("InvalidGuestLogin", "Failed to authenticate with the guest operating system using the supplied credentials.");
            return true;
        });

        #endregion

        #region Datastores and files

        /// <summary>
        /// The search spec is ignored, so no match pattern, query type or detail flags filter the
        /// results. Every file and folder is listed with its size and modification time, where the
        /// real browser applies the spec's matchPattern and query settings.
        /// </summary>
        public ManagedObjectReference SearchDatastore_Task(ManagedObjectReference browser, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) =>
            Task(browser, () => Search(browser, datastorePath, false)[0]);

        public ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference browser, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) =>
            Task(browser, () => Search(browser, datastorePath, true));

        static HostDatastoreBrowserSearchResults[] Search(ManagedObjectReference browser, string datastorePath, bool recurse)
        {
            var ds = _objects[((ManagedObjectReference)Get(browser, "HostDatastoreBrowser")["_datastore"]).Value];
            if (!datastorePath.StartsWith("[" + ds.Name + "]")) throw Fault("InvalidDatastorePath", "Invalid datastore path '" + datastorePath + "'.");
            var local = LocalPath(datastorePath);
            if (!Directory.Exists(local)) throw Fault("FileNotFound", "File " + datastorePath + " was not found");
            var folders = new List<string> { local };
            if (recurse) folders.AddRange(Directory.GetDirectories(local, "*", SearchOption.AllDirectories));
            var root = (string)ds["_path"];
            return folders.Select(f => new HostDatastoreBrowserSearchResults
            {
                datastore = ds.Ref,
                folderPath = ("[" + ds.Name + "] " + f.Substring(root.Length).TrimStart('/')).TrimEnd() + (f == root ? "" : "/"),
                file = Directory.GetDirectories(f).Select(d => (FileInfo)new FolderFileInfo { path = Path.GetFileName(d), modification = Directory.GetLastWriteTimeUtc(d) })
                    .Concat(Directory.GetFiles(f).Select(p => new FileInfo { path = Path.GetFileName(p), fileSize = new System.IO.FileInfo(p).Length, modification = File.GetLastWriteTimeUtc(p) })).ToArray()
            }).ToArray();
        }

        public ManagedObjectReference CopyDatastoreFile_Task(ManagedObjectReference fileManager, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) =>
            Task(null, () =>
            {
                var source = LocalPath(sourceName); var target = LocalPath(destinationName);
                if (!File.Exists(source)) throw Fault("FileNotFound", "File " + sourceName + " was not found");
                if (File.Exists(target) && !force) throw Fault("FileAlreadyExists", "Cannot complete the operation because the file or folder " + destinationName + " already exists");
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(source, target, true);
                return null;
            });

        #endregion
    }
}
