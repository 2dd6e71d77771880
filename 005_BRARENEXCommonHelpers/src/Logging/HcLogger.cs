/*
 * Appends timestamped lines to a text file per logger instance. Every write reads the logging
 * settings from the registry again, so a change takes effect on the next line without a restart.
 * GetInstance hands out one shared Provisioning logger; other instances name their own source and
 * file. Info, Debug, Error and LogError all go through Write, which drops a line whose level is
 * above the configured verbosity and swallows any file error.
 */
using System;
using System.IO;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// Text log of the workers. Each write reads the logging settings from the registry key
    /// HC_REGPATH\HC_REG_LOGGING (LoggingStatus On/Off, LogFilePath, LogVerbosityLevel
    /// Task/Info/Trace) and appends a line to LogFilePath\file.txt only while LoggingStatus is On.
    /// Task writes errors only, Info adds Info, Trace adds Debug.
    /// </summary>
    public class HcLogger
    {
        public const string LoggingKey = Helpers.Constants.HC_REGPATH + "\\" + Helpers.Constants.HC_REG_LOGGING;
        /// <summary>
        /// Levels rise with detail, and a line is written only when its level is at most the
        /// configured one, so Task (0) lets only errors through.
        /// </summary>
        private const int TaskLevel = 0;
        private const int InfoLevel = 1;
        private const int TraceLevel = 2;

        /// <summary>
        /// One static lock guards both the creation of the shared instance and every file append,
        /// across all HcLogger instances, so lines written by threads of this process do not
        /// interleave within a file.
        /// </summary>
        private static readonly object m_WriteLock = new object();
        private static HcLogger m_Instance;
        private readonly string m_Name;
        private readonly string m_File;

        public HcLogger() : this("BRARENEX.Provisioning", "Provisioning")
        {
        }

        public HcLogger(string name, string file)
        {
            m_Name = name;
            m_File = file;
        }

        public static HcLogger GetInstance()
        {
            lock (m_WriteLock)
            {
                if (m_Instance == null)
                {
                    m_Instance = new HcLogger();
                }
                return m_Instance;
            }
        }

        public void Info(string message)
        {
            Write(InfoLevel, "INFO", message);
        }

        public void Debug(string message)
        {
            Write(TraceLevel, "DEBUG", message);
        }

        public void Error(string message)
        {
            Write(TaskLevel, "ERROR", message);
        }

        public void LogError(string msg, string stack)
        {
            Write(TaskLevel, "ERROR", string.IsNullOrEmpty(stack) ? msg : msg + Environment.NewLine + stack);
        }

        private static int VerbosityLevel(string verbosity)
        {
            if (string.Equals(verbosity, "Trace", StringComparison.OrdinalIgnoreCase))
                return TraceLevel;
            if (string.Equals(verbosity, "Info", StringComparison.OrdinalIgnoreCase))
                return InfoLevel;
            // Anything other than Trace or Info counts as Task, the quietest level. That includes
            // a missing value and a misspelt one.
            return TaskLevel;
        }

        private void Write(int level, string levelName, string message)
        {
            if (!string.Equals(HCRegistry.ReadKey(LoggingKey, "LoggingStatus"), "On", StringComparison.OrdinalIgnoreCase))
                return;
            string logFilePath = HCRegistry.ReadKey(LoggingKey, "LogFilePath");
            // Example: with LogVerbosityLevel Info (1), a Debug line (2) is dropped, while Info
            // (1) and error (0) lines are written. An empty LogFilePath also stops the write.
            if (string.IsNullOrEmpty(logFilePath) || level > VerbosityLevel(HCRegistry.ReadKey(LoggingKey, "LogVerbosityLevel")))
                return;

            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}{4}", DateTime.Now, levelName, m_Name, message, Environment.NewLine);
            try
            {
                lock (m_WriteLock)
                {
                    // The folder is created on every write, so a log folder that is changed in the
                    // registry, or deleted, between writes is made again.
                    Directory.CreateDirectory(logFilePath);
                    File.AppendAllText(Path.Combine(logFilePath, m_File + ".txt"), line);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written must not fail the operation being logged.
            }
        }
    }
}
