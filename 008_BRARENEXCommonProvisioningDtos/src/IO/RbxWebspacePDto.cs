/*
 * Adds backup type, web root, file filter and request number to the FTP credentials.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class RbxWebspacePDto : RbxFtpCredentialsPDto
    {
        public string BackupType { get; set; }
        public string WebRootPath { get; set; }
        public string FileFilter { get; set; }
        /// <summary>
        /// Defaults to true, and RequestNumber defaults to zero.
        /// </summary>
        public bool SkipFilesFilter { get; set; } = true;
        public int RequestNumber { get; set; } = 0;
    }
}
