/*
 * Pairs one mail domain name with the same server connection fields as the mail domain list, added
 * to StatusPDto, and holds no logic.
 */
using BRARENEX.Common;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxMailSettingsPDto : StatusPDto
    {
        public string MailDomainName { get; set; }
        public string MailServerType { get; set; }
        public string ServerIp { get; set; }
        public string AdminUser { get; set; }
        public string AdminPassword { get; set; }
        public string Port { get; set; }
        /// <summary>
        /// Defaults to true, so leaving it unset keeps HTTPS on.
        /// </summary>
        public bool IsHttps { get; set; } = true;
        public string TransectionName { get; set; }
    }
}
