/*
 * Holds logging settings as strings (the logging status, the log file path and the verbosity
 * level) with the inherited status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Logging
{
    public class LoggingValuesPdto : StatusPDto
    {
        public string LoggingStatus { get; set; }
        public string LogFilePath { get; set; }
        public string LogVerbosityLevel { get; set; }
    }
}
