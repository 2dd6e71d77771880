/*
 * Names a log file by its module name and file name, with the inherited status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Logging
{
    public class LogFilePDto : StatusPDto
    {
        public string ModuleName { get; set; }
        public string FileName { get; set; }
    }
}
