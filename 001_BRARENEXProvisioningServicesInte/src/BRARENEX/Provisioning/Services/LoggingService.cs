/*
 * Stores three logging settings as registry values under HcLogger.LoggingKey, reads them back, and
 * reads or empties one log file whose folder is the stored LogFilePath. The file methods read that
 * folder from the registry on every call rather than from a DTO. Until a path has been stored, a
 * file name therefore stands alone and resolves against the process's current directory.
 */
using System;
using System.IO;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Logging;
using BRARENEX.Provisioning.Services.Interfaces;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Keeps the logging settings under the Logging registry key, where HcLogger reads them on
    /// each write, and reads or empties the log files written under LogFilePath.
    /// </summary>
    public class LoggingService : ILoggingService
    {
        public StatusPDto SetLoggingValues(LoggingValuesPdto loggingValues)
        {
            var status = new StatusPDto();
            try
            {
                // The three writes are joined with &&, so the first write that returns false skips
                // the rest, and the earlier writes stay stored. Null inputs are stored as "Off",
                // an empty string and "Task".
                if (!(HCRegistry.WriteKey(HcLogger.LoggingKey, "LoggingStatus", loggingValues.LoggingStatus ?? "Off")
                    && HCRegistry.WriteKey(HcLogger.LoggingKey, "LogFilePath", loggingValues.LogFilePath ?? string.Empty)
                    && HCRegistry.WriteKey(HcLogger.LoggingKey, "LogVerbosityLevel", loggingValues.LogVerbosityLevel ?? "Task")))
                {
                    // ErrorCodeN 1 marks a failed write. On success the StatusPDto is returned as
                    // it was constructed.
                    status.ErrorCodeN = 1;
                    status.ErrorDesc = "The logging settings could not be stored.";
                }
            }
            catch (Exception ex)
            {
                // An exception from the registry helper comes back in the same shape, with its
                // message, so the caller never sees it thrown.
                status.ErrorCodeN = 1;
                status.ErrorDesc = ex.Message;
            }
            return status;
        }

        public LoggingValuesPdto GetLoggingValues()
        {
            // Only LoggingStatus falls back to "Off" when missing. LogFilePath and
            // LogVerbosityLevel can come back null, even though SetLoggingValues stores "Task" for
            // a null verbosity.
            return new LoggingValuesPdto
            {
                LoggingStatus = HCRegistry.ReadKey(HcLogger.LoggingKey, "LoggingStatus") ?? "Off",
                LogFilePath = HCRegistry.ReadKey(HcLogger.LoggingKey, "LogFilePath"),
                LogVerbosityLevel = HCRegistry.ReadKey(HcLogger.LoggingKey, "LogVerbosityLevel")
            };
        }

        public string GetLogFileContents(LogFilePDto filePDto)
        {
            var path = LogFile(filePDto);
            // An absent file gives null rather than an empty string. Read errors are not caught
            // here, unlike in DeleteLogFileContents.
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        /// <summary>
        /// Empties the log file: 0 when done, 1 when the file does not exist or cannot be written.
        /// </summary>
        public short DeleteLogFileContents(LogFilePDto filePDto)
        {
            var path = LogFile(filePDto);
            try
            {
                if (!File.Exists(path))
                    return 1;
                // The file is truncated rather than deleted, so it still exists afterwards and
                // later writes go to the same path.
                File.WriteAllText(path, string.Empty);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        private string LogFile(LogFilePDto filePDto)
        {
            // A FileName takes precedence over ModuleName. For example, folder "D:\Logs", no
            // FileName and module "Mail" with an extension of ".log" give "D:\Logs\Mail.log". With
            // no stored folder, the empty first part makes Path.Combine return the name alone.
            return Path.Combine(HCRegistry.ReadKey(HcLogger.LoggingKey, "LogFilePath") ?? string.Empty,
                string.IsNullOrEmpty(filePDto.FileName) ? filePDto.ModuleName + Extension.GetLogFileExtension(filePDto.ModuleName) : filePDto.FileName);
        }
    }
}
