using System.Collections.Generic;
using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Class ExchangeMailboxesProtocolListPDto.
    /// </summary>
    public class ExchangeMailboxesProtocolListPDto : StatusPDto
    {
        /// <summary>
        /// Gets or sets the mailbox protocols.
        /// </summary>
        /// <value>The mailbox protocols.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.MailboxProtocols)]
        public List<ExchangeMailboxProtocolPDto> MailboxProtocols { get; set; }
    }
}
