/*
 * Starts a separate program host for the server-information service, with its ScPath setting
 * pointing at an sc executable built beside this test project. The file sc.state is deleted first,
 * so every run of the class begins with the same service table. The class fixture creates this
 * host once for all the tests in ServerInfoTests and disposes it after them. The tests stop, list
 * and restart a system service, check that sc failures come back as error codes in the result
 * rather than as faults, and compare the RAM summary with /proc/meminfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BRARENEX.Common.Provisioning.Dtos.ServerInfo;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The program under mono-service with ScPath pointing at the sc stand-in, whose service table starts afresh.
    /// </summary>
    public class ServerInfoProgram : IDisposable
    {
        public readonly ProgramHost Host;

        public ServerInfoProgram()
        {
            // Trimming the trailing slash lets DirectoryInfo name the output folder itself, so
            // bin.Parent.Name is the build configuration folder, and the sc build output is looked
            // up under that same configuration name.
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            var standIn = Path.GetFullPath(Path.Combine(bin.FullName, "..", "..", "..", "..", "stubs", "ScStandIn", "bin", bin.Parent.Name, "net48"));
            // File.Delete does nothing when the file is absent, so a first run needs no check.
            File.Delete(Path.Combine(standIn, "sc.state"));
            Host = ProgramHost.Start(new Dictionary<string, string> { { "ScPath", Path.Combine(standIn, "sc.exe") } });
        }

        public void Dispose() => Host.Dispose();
    }

    public class ServerInfoTests : IClassFixture<ServerInfoProgram>
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so a channel is opened per test
        /// while the host stays shared.
        /// </summary>
        readonly IServerInfoService _client;

        public ServerInfoTests(ServerInfoProgram program) => _client = program.Host.Open<IServerInfoService>("ServerInfoService");

        [Fact]
        public void StoppedServiceShowsStoppedInTheListAndStartsAgain()
        {
            // The order matters: the stop must succeed before the listing can show Stopped, and
            // the final start brings the service back to Running for later tests on this host.
            var stopped = _client.StopSystemServices(new SystemServicePDto { ServiceName = "Spooler" });
            Assert.True(stopped.IsSuccess, stopped.ErrorDesc);
            var listed = _client.GetAllSystemServices().Services.Single(s => s.ServiceName == "Spooler");
            Assert.Equal(("Print Spooler", "Stopped", "Automatic"), (listed.DisplayName, listed.Status, listed.StartType));
            Assert.Equal("Running", _client.StartSystemServices(new SystemServicePDto { ServiceName = "Spooler" }).Status);
        }

        /// <summary>
        /// Each row gives the command, the service name, the ErrorCode expected and part of the
        /// ErrorDesc; "pause" goes through PauseSystemServices and any other command through
        /// StopSystemServices.
        /// </summary>
        [Theory]
        [InlineData("pause", "Spooler", "1052", "not valid")]
        [InlineData("stop", "NoSuchService", "1060", "does not exist")]
        public void ScFailureComesBackAsStatus(string command, string name, string code, string reason)
        {
            var service = new SystemServicePDto { ServiceName = name };
            var result = command == "pause" ? _client.PauseSystemServices(service) : _client.StopSystemServices(service);
            Assert.Equal(code, result.ErrorCode);
            Assert.Contains(reason, result.ErrorDesc);
        }

        [Fact]
        public void RamSummaryAgreesWithProcMeminfo()
        {
            var meminfo = File.ReadAllText("/proc/meminfo");
            // mb takes the kB figure after a key and integer-divides it by 1024; for example,
            // "MemTotal: 16384000 kB" gives 16000.
            Func<string, long> mb = key => long.Parse(Regex.Match(meminfo, key + @":\s+(\d+) kB").Groups[1].Value) / 1024;
            var ram = _client.GetRamUsageSummary();
            // The total must lie within 16 MB of the kernel's figure.
            Assert.InRange(ram.PhysicalTotal, mb("MemTotal") - 16, mb("MemTotal") + 16);
            // Available memory moves while the test runs, so the window is a twentieth of the
            // total either way; with 16000 MB in total that is 800 MB.
            Assert.InRange(ram.PhysicalAvailable, mb("MemAvailable") - mb("MemTotal") / 20, mb("MemAvailable") + mb("MemTotal") / 20);
        }
    }
}
