/*
 * Runs the built service program under mono-service in a private temp folder and lets tests open
 * typed WCF channels to it. Start copies the program's build output and picks a free loopback
 * port. It rewrites the copied config for that port and any given app settings, launches the
 * service and waits for its start message in the local event log. Dispose kills the process named
 * in the lock file and removes the copy. ProgramFixture shares one such host across the "program"
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// Starts the built program as the README does (mono-service with its .exe.config), on a free port,
    /// with its own Mono registry and event-log folder, and stops it on Dispose.
    /// </summary>
    public sealed class ProgramHost : IDisposable
    {
        public string Dir { get; private set; }
        public int Port { get; private set; }
        public string RegistryDir => Path.Combine(Dir, "registry");
        public string EventLog
        {
            get
            {
                // Mono's local event log writes entries as files under this folder; they are
                // joined so Start can look for the "has started" message.
                var folder = Path.Combine(Dir, "eventlog", "GFSProduct");
                return Directory.Exists(folder) ? string.Join("\n", Directory.GetFiles(folder).Select(File.ReadAllText)) : string.Empty;
            }
        }

        public static string ProgramDir
        {
            get
            {
                // From a base folder such as R/x/bin/Debug/net48 it climbs four levels to R and
                // returns R/022_App/bin/Debug/net48.
                var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
                return Path.Combine(bin.Parent.Parent.Parent.Parent.FullName, "022_App", "bin", bin.Parent.Name, bin.Name);
            }
        }

        public static ProgramHost Start(IDictionary<string, string> appSettings = null)
        {
            var host = new ProgramHost { Dir = Path.Combine(Path.GetTempPath(), "prov-" + Guid.NewGuid().ToString("N")) };
            var bin = Path.Combine(host.Dir, "bin");
            Directory.CreateDirectory(bin);
            // Recreates the folder tree first, then copies each file by its path relative to
            // ProgramDir, so the config edit below touches only the copy.
            foreach (var folder in Directory.GetDirectories(ProgramDir, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(bin + folder.Substring(ProgramDir.Length));
            foreach (var file in Directory.GetFiles(ProgramDir, "*", SearchOption.AllDirectories))
                File.Copy(file, bin + file.Substring(ProgramDir.Length));
            // Port 0 lets the OS pick a free port; the listener stops at once so the program can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            host.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var config = Path.Combine(bin, "Provisioning.exe.config");
            var doc = XDocument.Parse(File.ReadAllText(config).Replace("127.0.0.1:8731", "127.0.0.1:" + host.Port));
            foreach (var setting in appSettings ?? new Dictionary<string, string>())
            {
                // An existing add element with this key gets its value overwritten; otherwise a
                // new one is appended.
                var add = doc.Root.Element("appSettings").Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == setting.Key);
                if (add == null) doc.Root.Element("appSettings").Add(add = new XElement("add", new XAttribute("key", setting.Key)));
                add.SetAttributeValue("value", setting.Value);
            }
            doc.Save(config);
            // The -l lock file receives the service's process id, which Dispose reads to stop it.
            host.Run("mono-service", $"-l:{host.Dir}/lock -d:{bin} -m:CloudProvisioning Provisioning.exe");
            // Polls every 100 ms for up to 300 tries, about 30 seconds, and returns even if the
            // message never appears.
            for (var i = 0; i < 300 && !host.EventLog.Contains("has started"); i++)
                Thread.Sleep(100);
            return host;
        }

        public T Open<T>(string service, bool streamed = false)
        {
            // Quotas are raised to int.MaxValue with a five-minute send timeout; streamed transfer
            // is opt-in.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(5) };
            binding.ReaderQuotas.MaxStringContentLength = binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            if (streamed) binding.TransferMode = TransferMode.Streamed;
            return new ChannelFactory<T>(binding, new EndpointAddress($"http://127.0.0.1:{Port}/{service}")).CreateChannel();
        }

        void Run(string file, string args)
        {
            var start = new ProcessStartInfo(file, args) { UseShellExecute = false };
            // Each child process gets this host's own event-log and registry folders, and
            // MONO_IOMAP=all makes path handling lenient about case and separators.
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(Dir, "eventlog");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = RegistryDir;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(start)) p.WaitForExit();
        }

        public void Dispose()
        {
            var lockFile = Path.Combine(Dir, "lock");
            if (File.Exists(lockFile))
            {
                var pid = File.ReadAllText(lockFile).Trim();
                Run("kill", pid);
                // Waits up to about 10 seconds for /proc/pid to disappear before deleting the
                // copied files.
                for (var i = 0; i < 100 && Directory.Exists("/proc/" + pid); i++)
                    Thread.Sleep(100);
            }
            // Only bin is removed; the lock file and the registry and event-log folders stay under
            // Dir.
            Directory.Delete(Path.Combine(Dir, "bin"), true);
        }
    }

    public class ProgramFixture : IDisposable
    {
        /// <summary>
        /// Started once for the collection and stopped when xUnit disposes the fixture.
        /// </summary>
        public ProgramHost Host { get; } = ProgramHost.Start();
        public void Dispose() => Host.Dispose();
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
