/*
 * Carries an FTP user's server type, user name, password, description, group, domain-controller
 * fields and permitted path, on top of StatusPDto. Members are plain auto-properties with no
 * logic; strings start null and AccountDisabled starts at zero.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.FtpServer
{
    public class FtpUserPDto: StatusPDto
    {
        public string FtpServerType
        {
            get;
            set;
        }

        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Newtonsoft.Json skips Password when serializing and deserializing, so after a JSON round
        /// trip it is null and must be set in code.
        /// </summary>
        [JsonIgnore]
        public string Password
        {
            get;
            set;
        }

        public string Desc
        {
            get;
            set;
        }

        public string GroupName
        {
            get;
            set;
        }

        public string DomainController
        {
            get;
            set;
        }

        public string OuName
        {
            get;
            set;
        }

        public short AccountDisabled
        {
            get;
            set;
        }

        public string PermittedPath
        {
            get;
            set;
        }

        public string DcName
        {
            get;
            set;
        }

    }
}
