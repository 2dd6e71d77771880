/*
 * Gathers facts about this machine (name, OS, processor, memory, fixed disks, CPU and RAM use),
 * summarises backup folders, reboots the machine, and lists or controls services by running sc and
 * reading the text it prints. Every service call goes through RunSc, which records any failure on
 * the status object passed in and returns null, so each caller checks for null before parsing.
 * Control commands then go through QueryService, which polls sc query until the service leaves a
 * pending state and fills the start type through RunScConfig.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.VisualBasic.Devices;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ServerInfo;
using BRARENEX.Provisioning.Services.Interfaces;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Reports on this server and controls its system services. Services are driven through the service
    /// control manager's command-line tool (appSetting ScPath, default sc.exe) and read from what it
    /// prints; a restart is asked of shutdown (appSetting ShutdownPath, default shutdown.exe). Sizes are
    /// in bytes, except RamSummaryPDto's figures, which are in MB.
    /// </summary>
    public class ServerInfoService : IServerInfoService
    {
        /// <summary>
        /// Integer divisions by this truncate, so 8,589,934,592 bytes gives 8192 and 8,590,000,000
        /// bytes also gives 8192.
        /// </summary>
        const long MB = 1024 * 1024;
        /// <summary>
        /// Indexed by the numeric value of ServiceStartMode (Boot 0, System 1, Automatic 2, Manual
        /// 3, Disabled 4), so the order must match that enum for SetServiceStatus to send the right
        /// sc word.
        /// </summary>
        static readonly string[] ScStartWords = { "boot", "system", "auto", "demand", "disabled" };
        private readonly HcLogger _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.ServerInfo);

        /// <summary>
        /// Looked up on each use, falling back to the bare program name when the key is absent,
        /// which relies on the program being found on the search path.
        /// </summary>
        static string ScPath { get { return ConfigurationManager.AppSettings["ScPath"] ?? "sc.exe"; } }
        static string ShutdownPath { get { return ConfigurationManager.AppSettings["ShutdownPath"] ?? "shutdown.exe"; } }

        #region Service Status

        public ServerInfoPDto GetServerInfo(ServerInfoPDto serverInfo)
        {
            // A null argument gets a fresh object; otherwise the caller's object is filled in
            // place and returned, with these five fields overwritten.
            serverInfo = serverInfo ?? new ServerInfoPDto();
            serverInfo.MachineName = Environment.MachineName;
            serverInfo.OperatingSystem = Environment.OSVersion.VersionString;
            serverInfo.ProcessorName = GetProcessorName();
            serverInfo.ProcessorCount = Environment.ProcessorCount;
            serverInfo.TotalMemory = (long)new ComputerInfo().TotalPhysicalMemory;
            return serverInfo;
        }

        public SystemServicesPDto GetAllSystemServices()
        {
            var result = new SystemServicesPDto();
            // sc needs the space after each "=". If the listing fails, result comes back with only
            // its error fields set and Count never assigned.
            string output = RunSc("query type= service state= all", result);
            if (output == null)
                return result;
            foreach (var service in ParseServices(output))
            {
                // One extra sc qc process runs per service, so listing N services starts N+1
                // processes. A failing qc puts its error on that one service, and the listing goes
                // on.
                RunScConfig(service);
                result.Services.Add(service);
            }
            result.Count = result.Services.Count;
            return result;
        }

        public SystemServicePDto StopSystemServices(SystemServicePDto serviceStatusInfo)
        {
            return ControlService(serviceStatusInfo, "stop");
        }

        public SystemServicePDto StartSystemServices(SystemServicePDto serviceStatusInfo)
        {
            return ControlService(serviceStatusInfo, "start");
        }

        public SystemServicePDto PauseSystemServices(SystemServicePDto serviceStatusInfo)
        {
            return ControlService(serviceStatusInfo, "pause");
        }

        public SystemServicePDto ContinueSystemServices(SystemServicePDto serviceStatusInfo)
        {
            return ControlService(serviceStatusInfo, "continue");
        }

        /// <summary>
        /// Stops the service unless it is stopped already (sc's 1062), then starts it.
        /// </summary>
        public SystemServicePDto RestartSystemServices(SystemServicePDto serviceStatusInfo)
        {
            var stopped = ControlService(serviceStatusInfo, "stop");
            // Any failure other than 1062 is returned as is, and no start is tried. Because
            // ControlService waits out the pending state, the start is only issued once the stop
            // has settled or 30 seconds have passed.
            if (!stopped.IsSuccess && stopped.ErrorCode != "1062")
                return stopped;
            return ControlService(serviceStatusInfo, "start");
        }

        /// <summary>
        /// Sets the start type (a ServiceStartMode name such as Automatic, Manual, Disabled, or sc's own word).
        /// </summary>
        public SystemServicePDto SetServiceStatus(SystemServicePDto serviceStatusInfo)
        {
            ServiceStartMode mode;
            // "Automatic" parses to 2 and becomes "auto", and "manual" (case is ignored) becomes
            // "demand". IsDefined rejects numeric strings such as "7", which TryParse accepts.
            // Those strings, and words like "auto" that are not enum names, go to sc unchanged.
            string start = Enum.TryParse(serviceStatusInfo.StartType, true, out mode) && Enum.IsDefined(typeof(ServiceStartMode), mode) ? ScStartWords[(int)mode] : serviceStatusInfo.StartType;
            var result = new SystemServicePDto { ServiceName = serviceStatusInfo.ServiceName };
            // On failure only the name and error are returned; on success the service's new state
            // is read back with QueryService.
            if (RunSc("config \"" + serviceStatusInfo.ServiceName + "\" start= " + start, result) == null)
                return result;
            return QueryService(serviceStatusInfo.ServiceName);
        }

        /// <summary>
        /// The pool's worker process as the web server worker of this machine reports it (WebServerService.Server).
        /// </summary>
        public ProcessInfoPDto GetAppPoolProcessInfo(string applicationPool)
        {
            // The worker's result is copied field by field, so its error fields reach the caller
            // unchanged.
            var info = WebServerService.Server.GetApplicationPoolProcessInfo(applicationPool);
            return new ProcessInfoPDto
            {
                ApplicationPoolName = info.ApplicationPoolName,
                AppPoolCPUUsage = info.AppPoolCPUUsage,
                AppPoolMemoryUsage = info.AppPoolMemoryUsage,
                ErrorCode = info.ErrorCode,
                ErrorDesc = info.ErrorDesc,
                ErrorDetails = info.ErrorDetails
            };
        }

        #endregion

        #region Roundbox

        public string GetInstallerPath()
        {
            return HCRegistry.ReadKey(Constants.HC_REG_GENERAL_PATH, HCConstants.InstallPath);
        }

        /// <summary>
        /// Summarises a Roundbox backup (the IO job's layout, HCBackup-&lt;yyyy-MM-dd&gt;/&lt;role&gt;): backupPath is a
        /// HCBackup-* folder, or a backup root whose newest HCBackup-* folder is taken. For the web and the
        /// database role, when enabled: whether its folder is there, its file count and size in bytes.
        /// </summary>
        public RbxServerSummaryPDto RbxAnalyzeWebServer(string backupPath, bool webEnabled, bool databaseEnabled)
        {
            var result = new RbxServerSummaryPDto { BackupPath = backupPath };
            try
            {
                // yyyy-MM-dd names sort by date as plain text, so the last entry is the newest.
                // When backupPath is itself an HCBackup-* folder it has no such children, latest
                // is null, and the given path is kept. A missing backupPath throws here and ends
                // up in the catch.
                var latest = Directory.GetDirectories(backupPath, Rbx.HcBackupDirectory + "*").OrderBy(d => d).LastOrDefault();
                if (latest != null)
                    result.BackupPath = latest;
                var web = new DirectoryInfo(Path.Combine(result.BackupPath, ServerRoles.Web));
                // The assignment sits inside the condition, so because of && the Found flag is
                // only set when the role is enabled. A disabled role leaves it at its default.
                if (webEnabled && (result.WebDirectoryFound = web.Exists))
                {
                    var files = web.GetFiles("*", SearchOption.AllDirectories);
                    result.WebFilesCount = files.Length;
                    // Files in every subfolder are counted, and their lengths are summed as long.
                    result.WebSize = files.Sum(f => f.Length);
                }
                var database = new DirectoryInfo(Path.Combine(result.BackupPath, ServerRoles.Database));
                if (databaseEnabled && (result.DatabaseDirectoryFound = database.Exists))
                {
                    var files = database.GetFiles("*", SearchOption.AllDirectories);
                    result.DatabaseFilesCount = files.Length;
                    result.DatabaseSize = files.Sum(f => f.Length);
                }
            }
            catch (Exception ex)
            {
                // Any fields filled before the exception keep their values.
                result.ErrorCode = "RbxAnalyzeWebServer";
                result.ErrorDesc = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Stores the value as SSUPDate under the General key.
        /// </summary>
        public bool SetSSUPDate(string SetSSUPDate)
        {
            return HCRegistry.WriteKey(Constants.HC_REG_GENERAL_PATH, "SSUPDate", SetSSUPDate);
        }

        #endregion

        #region Usage

        public SystemPDto GetServerSummary()
        {
            var result = new SystemPDto
            {
                MachineName = Environment.MachineName,
                OperatingSystem = Environment.OSVersion.VersionString,
                ProcessorCount = Environment.ProcessorCount,
                TotalMemory = (long)new ComputerInfo().TotalPhysicalMemory,
                Disks = new DiskListPDto { Disk = new List<DiskPDto>() }
            };
            // IsReady is checked because reading DriveFormat or the sizes of a drive that is not
            // ready throws. FreeSpace uses AvailableFreeSpace, which is the space open to the
            // current user.
            foreach (var drive in DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed && d.IsReady))
                result.Disks.Disk.Add(new DiskPDto { Name = drive.Name, DriveFormat = drive.DriveFormat, TotalSize = drive.TotalSize, FreeSpace = drive.AvailableFreeSpace });
            result.Disks.TotalRecords = result.Disks.Disk.Count;
            return result;
        }

        /// <summary>
        /// Processor use in percent over one second.
        /// </summary>
        public SystemSummaryPDto GetProcessorUsageSummary()
        {
            var result = new SystemSummaryPDto { ProcessorName = GetProcessorName(), ProcessorCount = Environment.ProcessorCount };
            try
            {
                using (var counter = new PerformanceCounter("Processor", "% Processor Time", "_Total"))
                {
                    // The first NextValue of this rate counter gives no usable figure. The second
                    // read, one second later, gives the average over that second, so the call
                    // blocks for about one second.
                    counter.NextValue();
                    Thread.Sleep(1000);
                    // Rounded to the nearest whole percent, so 37.6 gives 38.
                    result.ProcessorUsage = (int)Math.Round(counter.NextValue());
                }
            }
            catch (Exception ex)
            {
                result.ErrorCode = "ProcessorUsage";
                result.ErrorDesc = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// The processor's name from the registry (Windows) or /proc/cpuinfo.
        /// </summary>
        static string GetProcessorName()
        {
            // Only the first processor's key is read. When the key is absent, the method falls
            // back to /proc/cpuinfo and returns null if neither source gives a name.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0"))
                if (key != null)
                    return (string)key.GetValue("ProcessorNameString");
            // Only the first "model name" line counts. "." stops at the line break, and Trim
            // removes a trailing carriage return or spaces.
            var model = File.Exists("/proc/cpuinfo") ? Regex.Match(File.ReadAllText("/proc/cpuinfo"), @"model name\s*: (.*)") : Match.Empty;
            return model.Success ? model.Groups[1].Value.Trim() : null;
        }

        public RamSummaryPDto GetRamUsageSummary()
        {
            var info = new ComputerInfo();
            var ram = new RamSummaryPDto
            {
                PhysicalTotal = (int)(info.TotalPhysicalMemory / MB),
                PhysicalAvailable = (int)(info.AvailablePhysicalMemory / MB),
                TotalVirtualMemory = (int)(info.TotalVirtualMemory / MB),
                FreeVirtualMemory = (int)(info.AvailableVirtualMemory / MB),
                PageSize = Environment.SystemPageSize,
                ProcessCount = Process.GetProcesses().Length
            };
            // Total and available are each truncated to MB before subtracting, so the used figure
            // can be off by about one MB.
            ram.PhysicalUsed = ram.PhysicalTotal - ram.PhysicalAvailable;
            // Integer percent, truncated: a total of 8192 and 2048 available gives 6144 used and
            // 75. The zero check avoids dividing by zero.
            ram.RamUsage = ram.PhysicalTotal == 0 ? 0 : ram.PhysicalUsed * 100 / ram.PhysicalTotal;
            ram.UsedVirtualMemory = ram.TotalVirtualMemory - ram.FreeVirtualMemory;
            // Computed the same way as RamUsage; with a total of 4096 and 1024 free this gives
            // 3072 used and 75.
            ram.PercentVirtualMemoryUsed = ram.TotalVirtualMemory == 0 ? 0 : ram.UsedVirtualMemory * 100 / ram.TotalVirtualMemory;
            return ram;
        }

        #endregion

        #region Control

        public StatusPDto RestartServer()
        {
            var result = new StatusPDto();
            try
            {
                // "/r /t 0" asks for an immediate restart. An exit code of 0 leaves result
                // untouched, and the caller reads that as success.
                using (var process = Process.Start(new ProcessStartInfo(ShutdownPath, "/r /t 0") { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true }))
                {
                    // Both streams are joined so that whatever shutdown wrote becomes the error
                    // description.
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        result.ErrorCode = process.ExitCode.ToString();
                        result.ErrorDesc = output.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrorCode = "RestartServer";
                result.ErrorDesc = ShutdownPath + ": " + ex.Message;
            }
            return result;
        }

        #endregion

        #region sc

        /// <summary>
        /// Runs sc with the arguments and returns what it prints, or null with the status set when sc cannot
        /// be run or reports "[SC] ... FAILED code:" followed by the reason.
        /// </summary>
        string RunSc(string arguments, StatusPDto status)
        {
            string output;
            try
            {
                // Only standard output is redirected, and the exit code is not read. Success is
                // judged only from the printed text.
                using (var process = Process.Start(new ProcessStartInfo(ScPath, arguments) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true }))
                {
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                status.ErrorCode = "ServiceControl";
                status.ErrorDesc = ScPath + ": " + ex.Message;
                _log.LogError(status.ErrorDesc, ex.StackTrace);
                return null;
            }
            // \s* crosses the blank line sc prints after "FAILED n:", and (.*) takes the next
            // line. For "[SC] StartService FAILED 1062:" followed by a reason line, ErrorCode is
            // "1062" and ErrorDesc is the reason, trimmed of its carriage return.
            var failed = Regex.Match(output, @"FAILED (\d+):\s*(.*)");
            if (failed.Success)
            {
                status.ErrorCode = failed.Groups[1].Value;
                status.ErrorDesc = failed.Groups[2].Value.Trim();
                _log.Error("sc " + arguments + ": " + status.ErrorCode + " " + status.ErrorDesc);
                return null;
            }
            return output;
        }

        /// <summary>
        /// The SERVICE_NAME blocks of sc query: name, display name (listing only) and state.
        /// </summary>
        static List<SystemServicePDto> ParseServices(string output)
        {
            var services = new List<SystemServicePDto>();
            // The lazy [\s\S]*? keeps each match inside one block, up to that block's STATE line.
            // DISPLAY_NAME is optional, and when it is absent group 2 is empty, so DisplayName
            // becomes "". STATE "4  RUNNING" maps through ServiceControllerStatus to "Running",
            // and 2 maps to "StartPending", the suffix QueryService checks.
            foreach (Match m in Regex.Matches(output, @"SERVICE_NAME: (.+?)\r?\n(?:DISPLAY_NAME: (.+?)\r?\n)?[\s\S]*?STATE\s+: (\d+)"))
                services.Add(new SystemServicePDto
                {
                    ServiceName = m.Groups[1].Value,
                    DisplayName = m.Groups[2].Value,
                    Status = ((ServiceControllerStatus)int.Parse(m.Groups[3].Value)).ToString()
                });
            return services;
        }

        /// <summary>
        /// Fills start type and display name from sc qc.
        /// </summary>
        void RunScConfig(SystemServicePDto service)
        {
            string output = RunSc("qc \"" + service.ServiceName + "\"", service);
            if (output == null)
                return;
            var start = Regex.Match(output, @"START_TYPE\s+: (\d+)");
            if (start.Success)
                service.StartType = ((ServiceStartMode)int.Parse(start.Groups[1].Value)).ToString();
            // Overwrites the listing's display name, and supplies it for single-service queries,
            // whose output has none.
            var display = Regex.Match(output, @"DISPLAY_NAME\s+: (.*?)\r?\n");
            if (display.Success)
                service.DisplayName = display.Groups[1].Value;
        }

        /// <summary>
        /// The service as sc query shows it, once it has left a pending state (at most 30 seconds).
        /// </summary>
        SystemServicePDto QueryService(string serviceName)
        {
            var result = new SystemServicePDto { ServiceName = serviceName };
            // 60 tries at 500 ms apart bound the wait to about 30 seconds. After the last try the
            // state is returned as it is, even if still pending.
            for (int i = 0; i < 60; i++)
            {
                string output = RunSc("query \"" + serviceName + "\"", result);
                // A failed query returns at once with the error set, and the start type is not
                // fetched.
                if (output == null)
                    return result;
                // When nothing parses, the previous object is kept and its null Status ends the
                // loop.
                result = ParseServices(output).FirstOrDefault() ?? result;
                if (result.Status == null || !result.Status.EndsWith("Pending"))
                    break;
                Thread.Sleep(500);
            }
            // Any qc failure is recorded on the returned object alongside the state that was read.
            RunScConfig(result);
            return result;
        }

        SystemServicePDto ControlService(SystemServicePDto service, string command)
        {
            var result = new SystemServicePDto { ServiceName = service.ServiceName };
            // The name is quoted so names with spaces reach sc as one argument. On failure the
            // returned object holds only the name and the error.
            if (RunSc(command + " \"" + service.ServiceName + "\"", result) == null)
                return result;
            return QueryService(service.ServiceName);
        }

        #endregion
    }
}
