/*
 * Describes one public folder by identity, type and quota, all kept as strings, so quota values
 * pass through without being parsed.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangePublicFolderPDto : StatusPDto
    {
        [JsonProperty("PublicFolderType")]
        public string PublicFolderType { get; set; }

        [JsonProperty("Identity")]
        public string Identity { get; set; }

        [JsonProperty("Quota")]
        public string Quota { get; set; }

        public ExchangePublicFolderPDto() { }

        /// <summary>
        /// PublicFolderType is left null by this constructor.
        /// </summary>
        public ExchangePublicFolderPDto(string identity, string quota) {
            Identity = identity;
            Quota = quota;
        }
    }
}
