// Stand-in for Microsoft.Web.Administration (IIS's configuration API), which is not served as a package
// and has no IIS to drive here. Only the members IIS60 calls (and IisFtpServer, the FTP worker). The state is an applicationHost-style XML
// file (appSetting ApplicationHostConfig); CommitChanges writes it, so what one call writes the next
// reads. Site.Start/Stop take effect at once, as in IIS (they write the file too); a pool's
// Recycle ends its worker processes. Worker processes are the processes of this machine started as IIS starts them,
// with "-ap <pool name>" on their command line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ObjectState { Starting, Started, Stopping, Stopped, Unknown }

    public enum ManagedPipelineMode { Integrated, Classic }

    public enum ProcessModelIdentityType { LocalSystem, LocalService, NetworkService, SpecificUser, ApplicationPoolIdentity }

    public enum ProcessorAction { NoAction, KillW3wp, Throttle, ThrottleUnderLoad }

    public sealed class ServerManager : IDisposable
    {
        private readonly string _path;
        internal readonly XDocument Document;

        public ServerManager()
            : this(ConfigurationManager.AppSettings["ApplicationHostConfig"] ?? "/var/lib/brarenex/iis/applicationHost.config") { }

        private ServerManager(string applicationHostConfigurationPath)
        {
            _path = applicationHostConfigurationPath;
            // A missing file gives a configuration with empty pools and sites, and the first
            // CommitChanges creates the file. IIS's own ServerManager reads the server's existing
            // applicationHost.config instead.
            Document = File.Exists(_path) ? XDocument.Load(_path)
                : new XDocument(new XElement("configuration", new XElement("system.applicationHost", new XElement("applicationPools"), new XElement("sites"))));
        }

        internal XElement Host => Document.Root.Element("system.applicationHost");

        public SiteCollection Sites => new SiteCollection(this, Host.Element("sites"));

        public ApplicationPoolCollection ApplicationPools => new ApplicationPoolCollection(this, Host.Element("applicationPools"));

        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(this);
        }

        public void CommitChanges()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            Document.Save(_path);
        }

        public void Dispose() { }
    }

    /// <summary>An element of the file; attributes are read and written by name.</summary>
    public class ConfigurationElement
    {
        internal readonly ServerManager Manager;
        internal readonly XElement Element;

        internal ConfigurationElement(ServerManager manager, XElement element)
        {
            Manager = manager;
            Element = element;
        }

        public object this[string attributeName]
        {
            get => GetAttributeValue(attributeName);
            set => SetAttributeValue(attributeName, value);
        }

        public object GetAttributeValue(string attributeName)
        {
            // This always returns a string, or null when the attribute is absent. IIS returns
            // values typed by its schema (bool, long and so on) and the schema's default when an
            // attribute is absent, so callers that cast the result to bool or long fail here where
            // they would work against IIS.
            return (string)Element.Attribute(attributeName);
        }

        public void SetAttributeValue(string attributeName, object value)
        {
            Element.SetAttributeValue(attributeName, value is bool ? value.ToString().ToLower() : value?.ToString());
        }

        public ConfigurationElementCollection GetCollection()
        {
            return new ConfigurationElementCollection(Manager, Element);
        }

        /// <summary>The child element of that name (made when missing), e.g. a site's ftpServer.</summary>
        public ConfigurationElement GetChildElement(string elementName)
        {
            return new ConfigurationElement(Manager, Child(elementName));
        }

        internal XElement Child(string name)
        {
            var child = Element.Element(name);
            if (child == null)
                Element.Add(child = new XElement(name));
            return child;
        }

        internal string Text(string name, string defaultValue = null)
        {
            return (string)Element.Attribute(name) ?? defaultValue;
        }
    }

    /// <summary>The child elements of a collection element (add, error, filter, ...).</summary>
    public class ConfigurationElementCollection : ConfigurationElement, IEnumerable<ConfigurationElement>
    {
        internal ConfigurationElementCollection(ServerManager manager, XElement element)
            : base(manager, element) { }

        public ConfigurationElement CreateElement(string elementName)
        {
            return new ConfigurationElement(Manager, new XElement(elementName));
        }

        public void Add(ConfigurationElement element)
        {
            Element.Add(element.Element);
        }

        public void Remove(ConfigurationElement element)
        {
            element.Element.Remove();
        }

        public IEnumerator<ConfigurationElement> GetEnumerator()
        {
            return Element.Elements().Select(e => new ConfigurationElement(Manager, e)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(ServerManager manager, XElement element) : base(manager, element) { }
    }

    /// <summary>Sections live under &lt;location path="site"&gt; (or the root without a location).</summary>
    public class Configuration
    {
        private readonly ServerManager _manager;

        internal Configuration(ServerManager manager)
        {
            _manager = manager;
        }

        public void RemoveLocationPath(string locationPath)
        {
            _manager.Document.Root.Elements("location").Where(e => (string)e.Attribute("path") == locationPath).Remove();
        }

        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            var parent = _manager.Document.Root;
            if (!string.IsNullOrEmpty(locationPath))
            {
                // Any section path is accepted. Missing location and section elements are created
                // on first read and stay in the document, so the next CommitChanges saves them.
                // IIS refuses a section its schema does not define, and it writes nothing for a
                // section that was only read.
                parent = parent.Elements("location").FirstOrDefault(e => (string)e.Attribute("path") == locationPath);
                if (parent == null)
                    _manager.Document.Root.Add(parent = new XElement("location", new XAttribute("path", locationPath)));
            }
            var element = new ConfigurationElement(_manager, parent);
            foreach (var name in sectionPath.Split('/'))
                element = new ConfigurationElement(_manager, element.Child(name));
            return new ConfigurationSection(_manager, element.Element);
        }
    }

    /// <summary>Named elements of one kind under a parent (sites, pools, applications, ...).</summary>
    public abstract class NamedCollection<T> : ConfigurationElement, IEnumerable<T> where T : ConfigurationElement
    {
        private readonly string _itemName;
        private readonly string _key;

        internal NamedCollection(ServerManager manager, XElement element, string itemName, string key)
            : base(manager, element)
        {
            _itemName = itemName;
            _key = key;
        }

        internal abstract T Wrap(XElement element);

        public T this[string name]
        {
            get
            {
                var element = Element.Elements(_itemName).FirstOrDefault(e => string.Equals((string)e.Attribute(_key), name, StringComparison.OrdinalIgnoreCase));
                return element == null ? null : Wrap(element);
            }
        }

        internal T AddNew(params object[] content)
        {
            // There is no duplicate check, so a second site, pool or binding with an existing key
            // is appended and the indexer then finds only the first. IIS throws when a collection
            // entry duplicates a unique key.
            var element = new XElement(_itemName, content);
            Element.Add(element);
            return Wrap(element);
        }

        public void Remove(T item)
        {
            item.Element.Remove();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Element.Elements(_itemName).Select(Wrap).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SiteCollection : NamedCollection<Site>
    {
        internal SiteCollection(ServerManager manager, XElement element) : base(manager, element, "site", "name") { }

        internal override Site Wrap(XElement element) => new Site(Manager, element);

        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            var id = this.Select(s => s.Id).DefaultIfEmpty(0).Max() + 1;
            var site = AddNew(new XAttribute("name", name), new XAttribute("id", id), new XAttribute("state", ObjectState.Started));
            site.Applications.Add("/", physicalPath);
            site.Bindings.Add(bindingInformation, bindingProtocol);
            return site;
        }
    }

    public class Site : ConfigurationElement
    {
        internal Site(ServerManager manager, XElement element) : base(manager, element) { }

        public string Name { get => Text("name"); set => SetAttributeValue("name", value); }

        public long Id => long.Parse(Text("id", "0"));

        /// <summary>
        /// The state is read from a "state" attribute of the site element and is Started when the
        /// attribute is absent. IIS reports a site's state from the running server and keeps no
        /// such attribute in the file.
        /// </summary>
        public ObjectState State => (ObjectState)Enum.Parse(typeof(ObjectState), Text("state", "Started"));

        public ApplicationCollection Applications => new ApplicationCollection(Manager, Element);

        public BindingCollection Bindings => new BindingCollection(Manager, Child("bindings"));

        public SiteLogFile LogFile => new SiteLogFile(Manager, Child("logFile"));

        public ObjectState Start() => SetState(ObjectState.Started);

        public ObjectState Stop() => SetState(ObjectState.Stopped);

        private ObjectState SetState(ObjectState state)
        {
            SetAttributeValue("state", state);
            Manager.CommitChanges();
            return state;
        }
    }

    public class SiteLogFile : ConfigurationElement
    {
        internal SiteLogFile(ServerManager manager, XElement element) : base(manager, element) { }

        public string Directory { get => Text("directory"); set => SetAttributeValue("directory", value); }

        public bool Enabled { get => Text("enabled", "true") == "true"; set => SetAttributeValue("enabled", value); }
    }

    public class BindingCollection : NamedCollection<Binding>
    {
        internal BindingCollection(ServerManager manager, XElement element) : base(manager, element, "binding", "bindingInformation") { }

        internal override Binding Wrap(XElement element) => new Binding(Manager, element);

        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            return AddNew(new XAttribute("protocol", bindingProtocol), new XAttribute("bindingInformation", bindingInformation));
        }
    }

    /// <summary>bindingInformation is "ip:port:host" ("*" for every address).</summary>
    public class Binding : ConfigurationElement
    {
        internal Binding(ServerManager manager, XElement element) : base(manager, element) { }

        public string Protocol { get => Text("protocol"); set => SetAttributeValue("protocol", value); }

        public string BindingInformation { get => Text("bindingInformation"); set => SetAttributeValue("bindingInformation", value); }

        public string Host => BindingInformation.Split(':').Last();

        public string CertificateStoreName { get => Text("certificateStoreName"); set => SetAttributeValue("certificateStoreName", value); }

        public byte[] CertificateHash
        {
            get => Text("certificateHash") == null ? null : Convert.FromBase64String(Text("certificateHash"));
            set => SetAttributeValue("certificateHash", value == null ? null : Convert.ToBase64String(value));
        }
    }

    public class ApplicationCollection : NamedCollection<Application>
    {
        internal ApplicationCollection(ServerManager manager, XElement element) : base(manager, element, "application", "path") { }

        internal override Application Wrap(XElement element) => new Application(Manager, element);

        public Application Add(string path, string physicalPath)
        {
            var application = AddNew(new XAttribute("path", path));
            application.VirtualDirectories.Add("/", physicalPath);
            return application;
        }
    }

    public class Application : ConfigurationElement
    {
        internal Application(ServerManager manager, XElement element) : base(manager, element) { }

        public string Path { get => Text("path"); set => SetAttributeValue("path", value); }

        public string ApplicationPoolName { get => Text("applicationPool"); set => SetAttributeValue("applicationPool", value); }

        public VirtualDirectoryCollection VirtualDirectories => new VirtualDirectoryCollection(Manager, Element);
    }

    public class VirtualDirectoryCollection : NamedCollection<VirtualDirectory>
    {
        internal VirtualDirectoryCollection(ServerManager manager, XElement element) : base(manager, element, "virtualDirectory", "path") { }

        internal override VirtualDirectory Wrap(XElement element) => new VirtualDirectory(Manager, element);

        public VirtualDirectory Add(string path, string physicalPath)
        {
            return AddNew(new XAttribute("path", path), new XAttribute("physicalPath", physicalPath));
        }
    }

    public class VirtualDirectory : ConfigurationElement
    {
        internal VirtualDirectory(ServerManager manager, XElement element) : base(manager, element) { }

        public string Path { get => Text("path"); set => SetAttributeValue("path", value); }

        public string PhysicalPath { get => Text("physicalPath"); set => SetAttributeValue("physicalPath", value); }

        public string UserName { get => Text("userName"); set => SetAttributeValue("userName", value); }

        public string Password { get => Text("password"); set => SetAttributeValue("password", value); }
    }

    public class ApplicationPoolCollection : NamedCollection<ApplicationPool>
    {
        internal ApplicationPoolCollection(ServerManager manager, XElement element) : base(manager, element, "add", "name") { }

        internal override ApplicationPool Wrap(XElement element) => new ApplicationPool(Manager, element);

        public ApplicationPool Add(string name)
        {
            return AddNew(new XAttribute("name", name));
        }
    }

    public class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(ServerManager manager, XElement element) : base(manager, element) { }

        public string Name => Text("name");

        public string ManagedRuntimeVersion { get => Text("managedRuntimeVersion", "v4.0"); set => SetAttributeValue("managedRuntimeVersion", value); }

        public ManagedPipelineMode ManagedPipelineMode
        {
            get => (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), Text("managedPipelineMode", "Integrated"));
            set => SetAttributeValue("managedPipelineMode", value);
        }

        public ApplicationPoolProcessModel ProcessModel => new ApplicationPoolProcessModel(Manager, Child("processModel"));

        public ApplicationPoolCpu Cpu => new ApplicationPoolCpu(Manager, Child("cpu"));

        public ApplicationPoolRecycling Recycling => new ApplicationPoolRecycling(Manager, Child("recycling"));

        /// <summary>Ends the pool's worker processes (IIS starts new ones on the next request).</summary>
        public ObjectState Recycle()
        {
            foreach (var worker in WorkerProcesses)
                Process.GetProcessById(worker.ProcessId).Kill();
            return ObjectState.Started;
        }

        public WorkerProcessCollection WorkerProcesses => new WorkerProcessCollection(Name);
    }

    public class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(ServerManager manager, XElement element) : base(manager, element) { }

        public ProcessModelIdentityType IdentityType
        {
            get => (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), Text("identityType", "ApplicationPoolIdentity"));
            set => SetAttributeValue("identityType", value);
        }
    }

    public class ApplicationPoolCpu : ConfigurationElement
    {
        internal ApplicationPoolCpu(ServerManager manager, XElement element) : base(manager, element) { }

        public long Limit { get => long.Parse(Text("limit", "0")); set => SetAttributeValue("limit", value); }

        public TimeSpan ResetInterval { get => TimeSpan.Parse(Text("resetInterval", "00:05:00")); set => SetAttributeValue("resetInterval", value); }

        public ProcessorAction Action
        {
            get => (ProcessorAction)Enum.Parse(typeof(ProcessorAction), Text("action", "NoAction"));
            set => SetAttributeValue("action", value);
        }
    }

    public class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(ServerManager manager, XElement element) : base(manager, element) { }

        public ApplicationPoolPeriodicRestart PeriodicRestart => new ApplicationPoolPeriodicRestart(Manager, Child("periodicRestart"));
    }

    public class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(ServerManager manager, XElement element) : base(manager, element) { }

        public long Memory { get => long.Parse(Text("memory", "0")); set => SetAttributeValue("memory", value); }

        public long PrivateMemory { get => long.Parse(Text("privateMemory", "0")); set => SetAttributeValue("privateMemory", value); }
    }

    /// <summary>The processes of this machine whose command line holds "-ap" and the pool's name.</summary>
    public class WorkerProcessCollection : IEnumerable<WorkerProcess>
    {
        private readonly string _pool;

        internal WorkerProcessCollection(string pool)
        {
            _pool = pool;
        }

        public IEnumerator<WorkerProcess> GetEnumerator()
        {
            var workers = new List<WorkerProcess>();
            foreach (var folder in Directory.GetDirectories("/proc").Where(d => System.IO.Path.GetFileName(d).All(char.IsDigit)))
            {
                try
                {
                    var args = File.ReadAllText(System.IO.Path.Combine(folder, "cmdline")).Split('\0');
                    var at = Array.IndexOf(args, "-ap");
                    if (at >= 0 && at + 1 < args.Length && args[at + 1].Trim('"') == _pool)
                        workers.Add(new WorkerProcess(int.Parse(System.IO.Path.GetFileName(folder))));
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return workers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class WorkerProcess
    {
        internal WorkerProcess(int processId)
        {
            ProcessId = processId;
        }

        public int ProcessId { get; }
    }
}
