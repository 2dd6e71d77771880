/*
 * Manages per-site web statistics for a worker. A factory picks an implementation from a type
 * name. The AWStats implementation writes a site's configuration file, runs awstats.pl through
 * perl to update its data and render an HTML report, reads the log path back, and deletes the
 * site's files. The shared Fail helper marks the returned status object as failed and logs the
 * message. Update, delete and info first call SiteExists, so CreateStatsSite must have written the
 * configuration before they can succeed. The base class holds the logger, runs external processes
 * with a retry counter kept on the run arguments, and builds paths from the concrete type's name.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.Shared;
using Newtonsoft.Json;

namespace BRARENEX.Worker.WebServer.Stats
{
    /// <summary>
    /// AWStats run by perl: each site has its configuration awstats.&lt;WebsiteName&gt;.conf in its statistics
    /// folder (WebsitePath), which also takes the data files and the report page awstats.&lt;WebsiteName&gt;.html.
    /// </summary>
    public class AwStats : WebStatsBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AwStats()
        {
            // The logger is stored in the base class field, which Fail and Execute both depend on,
            // so every subclass constructor must set it.
            _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.WebStats);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateStatsSite(WebStatPDto statsPDto)
        {
            var status = new StatusPDto();
            // LogPath is checked here but not in SiteExists, because only creation writes it into
            // the configuration.
            if (String.IsNullOrWhiteSpace(statsPDto.WebsiteName) || String.IsNullOrWhiteSpace(statsPDto.WebsitePath) || String.IsNullOrWhiteSpace(statsPDto.LogPath))
                return Fail(status, "Required parameters are missing.");
            try
            {
                // CreateDirectory does nothing for an existing folder, and WriteAllLines replaces
                // any existing configuration, so creating a site again resets its settings.
                Directory.CreateDirectory(statsPDto.WebsitePath);
                // DirData points AWStats at the same folder as the configuration, so the data
                // files end up beside it, where DeleteStatsSite looks for them.
                File.WriteAllLines(ConfigFile(statsPDto), new[]
                {
                    "LogFile=\"" + statsPDto.LogPath + "\"",
                    "LogType=W",
                    "LogFormat=1",
                    "SiteDomain=\"" + statsPDto.WebsiteName + "\"",
                    "HostAliases=\"localhost 127.0.0.1 " + statsPDto.WebsiteName + "\"",
                    "DNSLookup=0",
                    "DirData=\"" + statsPDto.WebsitePath + "\""
                });
                _log.Info("AWStats site " + statsPDto.WebsiteName + " created in " + statsPDto.WebsitePath);
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a failed status rather than rethrown, so callers only
                // need to inspect the returned object.
                Fail(status, ex.Message);
            }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteStatsSite(WebStatPDto statsPDto)
        {
            var status = new StatusPDto();
            if (!SiteExists(statsPDto, status))
                return status;
            try
            {
                // Escape keeps dots in the site name literal. For site example.com,
                // awstats.example.com.conf, awstats.example.com.html and awstats followed by six
                // digits then .example.com.txt all match, but awstats.other.com.conf and a name
                // with five digits do not.
                var pattern = new Regex(@"^awstats(\d{6})?\." + Regex.Escape(statsPDto.WebsiteName) + @"\.(conf|txt|html)$");
                // Only files directly in WebsitePath are scanned, and the folder itself is left in
                // place.
                foreach (var file in Directory.GetFiles(statsPDto.WebsitePath).Where(f => pattern.IsMatch(Path.GetFileName(f))))
                    File.Delete(file);
                _log.Info("AWStats site " + statsPDto.WebsiteName + " deleted");
            }
            catch (Exception ex)
            {
                Fail(status, ex.Message);
            }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatSiteInfoPDto GetStatsSiteInfo(WebStatPDto statsPDto)
        {
            var info = new StatSiteInfoPDto();
            if (!SiteExists(statsPDto, info))
                return info;
            // 8 is the length of "LogFile=", and the quotes written by CreateStatsSite are
            // trimmed. If no such line exists, the result is null. This read is outside any try
            // block, so I/O errors reach the caller.
            info.LogPath = File.ReadAllLines(ConfigFile(statsPDto)).Where(l => l.StartsWith("LogFile=")).Select(l => l.Substring(8).Trim('"')).FirstOrDefault();
            // The remote id is copied from the request, not read from disk.
            info.StatsSiteId = statsPDto.RemoteId;
            info.StatConfigFilePath = ConfigFile(statsPDto);
            info.StatConfigFolderPath = statsPDto.WebsitePath;
            return info;
        }

        /// <summary>
        /// Runs awstats.pl -update on the site's log, then writes its report page from the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateSiteStats(WebStatPDto statsPDto)
        {
            var status = new StatusPDto();
            if (!SiteExists(statsPDto, status))
                return status;
            try
            {
                // The output pass only runs when the update pass did not report an error.
                Output os = Execute(AwStatsRun(statsPDto, "-update"));
                if (!os.IsResponseError())
                {
                    // os is reassigned here, so the error check after the if block covers
                    // whichever run happened last. The report page is the captured standard
                    // output.
                    os = Execute(AwStatsRun(statsPDto, "-output -staticlinks"));
                    File.WriteAllText(Path.Combine(statsPDto.WebsitePath, "awstats." + statsPDto.WebsiteName + ".html"), os.ResponseText);
                }
                if (os.IsResponseError())
                    return Fail(status, os.ResponseStatusMessage);
                _log.Info("AWStats site " + statsPDto.WebsiteName + " updated");
            }
            catch (Exception ex)
            {
                Fail(status, ex.Message);
            }
            return status;
        }

        private static string ConfigFile(WebStatPDto statsPDto)
        {
            // Shared by create, info and SiteExists, so a site "exists" exactly when this file is
            // present.
            return Path.Combine(statsPDto.WebsitePath, "awstats." + statsPDto.WebsiteName + Constants.FileExtentionConfig);
        }

        private static ProcessRunArgs AwStatsRun(WebStatPDto statsPDto, string action)
        {
            // awstats.pl receives the site name and the folder, and from these it finds
            // awstats.<WebsiteName>.conf inside WebsitePath.
            return new ProcessRunArgs
            {
                FilePath = statsPDto.PerlPath,
                Arguments = "\"" + statsPDto.SourceAwstatsPath + "\" -config=\"" + statsPDto.WebsiteName + "\" -configdir=\"" + statsPDto.WebsitePath + "\" " + action
            };
        }

        private bool SiteExists(WebStatPDto statsPDto, StatusPDto status)
        {
            // The result depends on the passed status still reporting success. Only Fail clears
            // it, and the second check is skipped once parameters are missing.
            if (String.IsNullOrWhiteSpace(statsPDto.WebsiteName) || String.IsNullOrWhiteSpace(statsPDto.WebsitePath))
                Fail(status, "Required parameters are missing.");
            else if (!File.Exists(ConfigFile(statsPDto)))
                Fail(status, "The statistics site " + statsPDto.WebsiteName + " does not exist.");
            return status.IsSuccess;
        }

        private T Fail<T>(T status, string message) where T : StatusPDto
        {
            // The same object is returned, so callers can write return Fail(status, …) in one
            // step.
            status.SuccessFlag = false;
            status.ErrorDesc = message;
            _log.Error(message);
            return status;
        }
    }
    public abstract class WebStatsBase
    {
        /// <summary>
        /// Left unset by the base constructor; subclasses assign it.
        /// </summary>
        protected BRARENEX.Common.Logging.HcLogger _log;

        public abstract StatusPDto CreateStatsSite(WebStatPDto statsManager);

        public abstract StatusPDto UpdateSiteStats(WebStatPDto statsManager);

        public abstract StatusPDto DeleteStatsSite(WebStatPDto statsManager);

        public abstract StatSiteInfoPDto GetStatsSiteInfo(WebStatPDto statsManager);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WebStatsBase()
        {
        }

        /// <summary>Runs of a program that failed this often start no new process.</summary>
        private const int MaxRetryCount = 11;

        /// <summary>
        /// The statistics program of this type: appSetting "&lt;type&gt;ExecutablePath", relative to the
        /// program's folder.
        /// </summary>
        protected string WebStatsExecutablePath
        {
            // When the appSetting is absent, the type name is used instead, so AwStats falls back
            // to a file named AwStats in the program folder. Path.Combine returns the setting
            // unchanged if it is an absolute path.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[GetType().Name + "ExecutablePath"] ?? GetType().Name); }
        }

        protected string StatsPrefix
        {
            // For example, AwStats becomes awstats and Webalizer becomes webalizer.
            get { return GetType().Name.ToLowerInvariant(); }
        }

        protected WorkerPlatformType PlatformType
        {
            get
            {
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32NT:
                        return WorkerPlatformType.Windows;
                    case PlatformID.Unix:
                    case PlatformID.MacOSX:
                        return WorkerPlatformType.Unix;
                    default:
                        return WorkerPlatformType.Unsupported;
                }
            }
        }

        protected string FormatArgument(string name, string value)
        {
            return name + "=" + value;
        }

        /// <summary>
        /// The program's argument for a site: its configuration file (cfgfile=path), empty when the
        /// site info is incomplete.
        /// </summary>
        protected virtual string GetSiteParams(WebStatPDto statsPDto)
        {
            var statsSiteInfoPDto = GetStatsSiteInfo(statsPDto);
            // Only a null result yields an empty string; a failed info object still produces
            // cfgfile= with whatever path it holds.
            return statsSiteInfoPDto == null ? "" : FormatArgument(Constants.ArgumentTypeWebStatConfigPath, statsSiteInfoPDto.StatConfigFilePath);
        }

        /// <summary>The site's configuration in the program's Sites folder.</summary>
        protected string statsSiteConfigFilesPath(string siteDomainName)
        {
            // For example, a Webalizer instance and site example.com give
            // Sites/webalizer-example.com.xml beside the executable.
            return Path.Combine(Path.GetDirectoryName(WebStatsExecutablePath), "Sites", StatsPrefix + "-" + siteDomainName + ".xml");
        }

        protected string statsSiteConfigTempXmlFile(string siteDomainName)
        {
            return Path.Combine(Path.GetDirectoryName(WebStatsExecutablePath), "Sites", StatsPrefix + "-" + siteDomainName + ".tmp.xml");
        }

        /// <summary>
        /// Runs the program and waits for it; a failed run counts in args.RetryCount, and after
        /// MaxRetryCount failures no new process is started.
        /// </summary>
        protected Output Execute(ProcessRunArgs args)
        {
            // The counter lives on the args object, so it only accumulates when the same instance
            // is passed to Execute again.
            if (args.RetryCount >= MaxRetryCount)
                throw new InvalidOperationException(args.FilePath + " failed " + args.RetryCount + " times, no more process started.");
            _log.Debug("Running " + args.FilePath + " " + args.Arguments);
            var info = new ProcessStartInfo(args.FilePath, args.Arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(info))
            {
                // Standard error is drained asynchronously while standard output is read
                // synchronously, so a child that fills both pipes cannot block waiting on the
                // unread one.
                var error = process.StandardError.ReadToEndAsync();
                var os = new Output { ResponseText = process.StandardOutput.ReadToEnd() };
                process.WaitForExit();
                os.ExitCode = process.ExitCode;
                // The message is standard error followed by standard output, trimmed, so a failed
                // AWStats run reports both streams.
                os.ResponseStatusMessage = (error.Result + os.ResponseText).Trim();
                if (os.IsResponseError())
                    args.RetryCount++;
                return os;
            }
        }

        /// <summary>
        /// Sets the outcome of an operation into statsPDto.OperationMessage; a callback (configuration
        /// file and remote id) goes into ReturnedObject as JSON.
        /// </summary>
        protected void UpdateStatus(WebStatPDto statsPDto, string operation, string status, string summaryMessage, string detailsMessage = "", TaskICallback callback = null)
        {
            // SuccessFlag is true only when status equals Status.Pass. With an empty summary,
            // ErrorDesc becomes the operation name, a colon and the status.
            statsPDto.OperationMessage = new StatusPDto
            {
                SuccessFlag = status == Status.Pass,
                ErrorDesc = String.IsNullOrEmpty(summaryMessage) ? operation + ": " + status : summaryMessage,
                ErrorDetails = detailsMessage,
                StatusValue = status,
                ReturnedObject = callback == null ? null : JsonConvert.SerializeObject(callback)
            };
            // The log line uses SiteDomainName, not WebsiteName.
            _log.Info(operation + " " + statsPDto.SiteDomainName + ": " + status + " " + summaryMessage);
        }
    }
    public static class WebStatsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WebStatsBase Create(string statsType)
        {
            // The argument is compared against the WebStats constants exactly; any other string,
            // including null, reaches the default branch and throws.
            switch (statsType)
            {
                case WebStats.AwStats:
                    return new AwStats();
                case WebStats.Webalizer:
                    return new Webalizer();
                case WebStats.SmarterStats:
                    return new SmarterStats();
                default:
                    throw new ArgumentException("Unknown statistics type '" + statsType + "'.");
            }
        }
    }
}
