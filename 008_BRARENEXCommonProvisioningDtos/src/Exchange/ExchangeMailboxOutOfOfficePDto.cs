using System;
using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Class ExchangeMailboxOutOfOfficePDto.
    /// </summary>
    public class ExchangeMailboxOutOfOfficePDto : ExchangeSettingsPDto
    {
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [LoggingAttribute("UserName")]
        [JsonProperty(PropertyName = JsonPropertyNames.UserName)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the state of the automatic reply.
        /// </summary>
        /// <value>The state of the automatic reply.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.AutoReplyState)]
        public string AutoReplyState { get; set; }

        /// <summary>
        /// Gets or sets the internal message.
        /// </summary>
        /// <value>The internal message.</value>
        [LoggingAttribute("InternalMessage")]
        [JsonProperty(PropertyName = JsonPropertyNames.InternalMessage)]
        public string InternalMessage { get; set; }

        /// <summary>
        /// Gets or sets the external message.
        /// </summary>
        /// <value>The external message.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.ExternalMessage)]
        public string ExternalMessage { get; set; }

        /// <summary>
        /// Gets or sets the external audience.
        /// </summary>
        /// <value>The external audience.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.ExternalAudience)]
        public string ExternalAudience { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [set limit].
        /// </summary>
        /// <value><c>true</c> if [set limit]; otherwise, <c>false</c>.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.SetLimit)]
        public bool SetLimit { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.StartTime)]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>The end time.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.EndTime)]
        public DateTime EndTime { get; set; }
    }
}
