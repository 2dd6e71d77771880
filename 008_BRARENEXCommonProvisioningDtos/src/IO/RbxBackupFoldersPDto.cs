/*
 * Holds a role name, its backup path and type, and a new path.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class RbxBackupFoldersPDto: StatusPDto
    {
        public string RoleName { get; set; }
        public string BackuPath { get; set; }
        public string BackupType { get; set; }
        public string NewPath { get; set; }
    }
}
