using System;
using System.IO;
using System.Xml.Serialization;

namespace BRARENEX.Worker.WebServer.Stats
{
    /// <summary>
    /// One run of a statistics program: the program, its arguments and how often it has failed so far.
    /// </summary>
    public class ProcessRunArgs
    {
        public string FilePath { get; set; }
        public string Arguments { get; set; }
        public string HostwebAPIConstants { get; set; }
        public int RetryCount { get; set; }
    }

    /// <summary>
    /// What a statistics program answered: its exit code and output.
    /// </summary>
    public class Output
    {
        public int ExitCode { get; set; }
        public string ResponseText { get; set; }
        public string ResponseStatusMessage { get; set; }

        public bool IsResponseError()
        {
            return ExitCode != 0;
        }
    }

    /// <summary>
    /// What the caller keeps of a created statistics site: its configuration file and remote id.
    /// </summary>
    public class TaskICallback
    {
        public string ConformationFile { get; set; }
        public long RemoteId { get; set; }

        public static TaskICallback CreateInstance()
        {
            return new TaskICallback();
        }
    }

    public static class Status
    {
        public const string Pass = "Pass";
        public const string Fail = "Fail";
    }

    public enum WorkerPlatformType
    {
        Windows,
        Unix,
        Unsupported
    }

    public static class WebHelper
    {
        /// <summary>Pause in milliseconds between runs of a statistics program.</summary>
        public const int RestartSleepInterval = 300;
    }

    public static class Constants
    {
        public const string FileExtentionConfig = ".conf";
        public const string ArgumentTypeWebStatConfigPath = "cfgfile";
        public const string FolderLogAnalyser = "LogAnalyser";
        public const string FolderConfigs = "Configs";
        public const string FolderLog = @"log\";
    }

    /// <summary>
    /// A SmarterStats site configuration: the raw logs to read and the report to write, saved as XML.
    /// </summary>
    public class SmarterStatsConfigFile
    {
        public string ConfigXmlPath { get; set; }
        public string[] ConfigFileList { get; set; }
        public string TempConfigXmlOutputFile { get; set; }
        public string[] WebalyzerReportPath { get; set; }
        public string[] RawLogFilePath { get; set; }

        public void Save(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(SmarterStatsConfigFile)).Serialize(stream, this);
            }
        }
    }
}
