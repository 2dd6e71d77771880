/*
 * Holds the settings for purging backups: a backup type, a path, a day count, and separate FTP and
 * UNC credential pairs. None of the values are checked here.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class PurgeBackupPDto
    {
        public string BackupType { get; set; }

        public string BackupPath { get; set; }

        /// <summary>
        /// An int with no range check, so zero or negative values pass through unchanged.
        /// </summary>
        public int PurgeDays { get; set; }

        public string FtpServer { get; set; }
        public string FtpUserName { get; set; }
        public string FtpUserPassword { get; set; }


        public string UncUserName { get; set; }
        public string UncUserPassword { get; set; }

    }
}
