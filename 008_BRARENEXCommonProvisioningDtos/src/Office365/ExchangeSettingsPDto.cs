/*
 * Carries Exchange connection settings with status fields: the server type, user, host, domain
 * controller, ADAdmin account and TenantId.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeSettingsPDto : StatusPDto
    {
        public string ExchangeServerType { get; set; }
        public string User { get; set; }
        /// <summary>
        /// JsonIgnore, here and on ADPassword, keeps the value out of Newtonsoft.Json output and
        /// leaves it unset after deserializing, so code must fill it directly.
        /// </summary>
        [JsonIgnore]
        public string Password { get; set; }
        public string Host { get; set; }
        public string DomainController { get; set; }
        public string ADAdmin { get; set; }
        [JsonIgnore]
        public string ADPassword { get; set; }
        public string TenantId { get; set; }
    }
}
