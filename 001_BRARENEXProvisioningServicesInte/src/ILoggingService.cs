using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Logging;
namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// Contract for reading and changing the service's logging settings and log files.
    /// </summary>
    [ServiceContract()]
    public interface ILoggingService
    {
        ///<summary>
        ///This method is used to enable or disable logging
        ///for various components,so that logs will be created based on
        ///user input.
        ///Request Should contain
        /// LoggingStatus [On /Off]
        /// LogFilePath [Complete Path to write logfile]
        /// LogVerbosityLevel [Task/Info/Trace]
        /// </summary>
        [OperationContract]
        StatusPDto SetLoggingValues(LoggingValuesPdto loggingValues);

        /// <summary>
        /// This method is used to get logging values.
        /// </summary>
        [OperationContract]
        LoggingValuesPdto GetLoggingValues();

        /// <summary>
        /// This method is used to get the
        /// contents of log file
        /// </summary>
        [OperationContract]
        string GetLogFileContents(LogFilePDto filePDto);

        /// <summary>
        /// This method is used to delete
        /// Log file contents
        /// </summary>
        [OperationContract]
        short DeleteLogFileContents(LogFilePDto filePDto);
    }
}
