/*
 * Carries the fields for an access-rights change on one FTP server folder, on top of StatusPDto:
 * server type and name, folder path, operation, trustee and permissions. Every property is a plain
 * string, null until assigned, with no validation here.
 */
namespace BRARENEX.Common.Provisioning.Dtos.FtpServer
{
    public class FolderSecurityPDto: StatusPDto
    {
        public string FtpServerType
        {
            get;
            set;
        }

        public string ServerName
        {
            get;
            set;
        }

        public string FolderPath
        {
            get;
            set;
        }

        public string Operation
        {
            get;
            set;
        }

        public string Trustee
        {
            get;
            set;
        }

        public string Permissions
        {
            get;
            set;
        }

        /// <summary>
        /// Inherit is a string rather than a bool, so whoever reads it decides which values count.
        /// </summary>
        public string Inherit
        {
            get;
            set;
        }
    }
}
