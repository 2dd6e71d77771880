/*
 * Holds a backup path and, for a web directory and for a database directory, whether it was found,
 * its file count and its size.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class RbxServerSummaryPDto : StatusPDto
    {
        public string BackupPath { get; set; }
        public bool WebDirectoryFound { get; set; }
        public int WebFilesCount { get; set; }
        public long WebSize { get; set; }
        public bool DatabaseDirectoryFound { get; set; }
        public int DatabaseFilesCount { get; set; }
        public long DatabaseSize { get; set; }
    }
}
