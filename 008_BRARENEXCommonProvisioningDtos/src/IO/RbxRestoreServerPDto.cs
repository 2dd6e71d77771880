/*
 * Reports, for a backup path, whether each of four roles is configured and whether its directory
 * was found.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    using System.Security.AccessControl;

    public class RbxRestoreServerPDto : StatusPDto
    {
        public string BackupPath { get; set; }
        /// <summary>
        /// Every flag starts true, so a flag reads false only once something sets it.
        /// </summary>
        public bool WebRoleConfigured { get; set; } = true;
        public bool MailRoleConfigured { get; set; } = true;
        public bool DatabaseRoleConfigured { get; set; } = true;
        public bool DnsRoleConfigured { get; set; } = true;
        public bool WebDirectoryFound { get; set; } = true;
        public bool MailDirectoryFound { get; set; } = true;
        public bool DatabaseDirectoryFound { get; set; } = true;
        public bool DnsDirectoryFound { get; set; } = true;
    }
}
