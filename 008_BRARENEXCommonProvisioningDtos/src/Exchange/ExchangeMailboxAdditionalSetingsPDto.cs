using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Class ExchangeMailboxAdditionalSetingsPDto.
    /// </summary>
    public class ExchangeMailboxAdditionalSetingsPDto : ExchangeSettingsPDto
    {
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [LoggingAttribute("UserName")]
        [JsonProperty(PropertyName = JsonPropertyNames.UserName)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the name of the ou.
        /// </summary>
        /// <value>The name of the ou.</value>
        [LoggingAttribute("OrganizationOU")]
        [JsonProperty(PropertyName = JsonPropertyNames.OrganizationOU)]
        public string OrganizationOU { get; set; }

        /// <summary>
        /// Gets or sets the search critera.
        /// </summary>
        /// <value>The search critera.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.SearchCritera)]
        public string SearchCritera { get; set; }

        /// <summary>
        /// Gets or sets the search critera value.
        /// </summary>
        /// <value>The search critera value.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.SearchCriteraValue)]
        public string SearchCriteraValue { get; set; }
    }
}
