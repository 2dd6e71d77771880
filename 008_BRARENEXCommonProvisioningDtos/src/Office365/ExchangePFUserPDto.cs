/*
 * Describes one user's permission on a public folder and inherits every public folder setting, so
 * a single object can carry both.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangePFUserPDto : ExchangePFSettingPDto
    {
        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty("Permission")]
        public string Permission { get; set; }

        public ExchangePFUserPDto() { }

        /// <summary>
        /// Sets only the user fields; every inherited setting stays null or false.
        /// </summary>
        public ExchangePFUserPDto(string userName, string displayName ,string permission) {
            UserName = userName;
            DisplayName = displayName;
            Permission = permission;
        }
    }
}
