/*
 * Adds mail-server connection settings and a list of mail domains to the StatusPDto base, storing
 * values without any logic.
 */
using BRARENEX.Common;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxMailDomainsPDto : StatusPDto
    {
        public string BackupPath { get; set; }
        public string MailServerType { get; set; }
        public string ServerIp { get; set; }
        public string AdminUser { get; set; }
        public string AdminPassword { get; set; }
        public string Port { get; set; }
        /// <summary>
        /// Starts true, so HTTPS stays selected unless it is turned off.
        /// </summary>
        public bool IsHttps { get; set; } = true;
        public string TransectionName { get; set; }
        /// <summary>
        /// Not derived from MailDomainsList, so the two can disagree.
        /// </summary>
        public int MailDomainsCount { get; set; }
        public bool CreateFile { get; set; } = true;
        /// <summary>
        /// Entries carry only a domain name, so connection details come from this object.
        /// </summary>
        public IList<RbxMailDomainPDto> MailDomainsList { get; set; }
    }
}
