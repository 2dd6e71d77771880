using System.Collections.Generic;
using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Class ExchangeSyncMailboxesListPDto.
    /// </summary>
    public class ExchangeSyncMailboxesListPDto : StatusPDto
    {
        /// <summary>
        /// Gets or sets the sync mailboxes.
        /// </summary>
        /// <value>The sync mailboxes.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.SyncMailboxes)]
        public List<ExchangeSyncMailboxesPDto> SyncMailboxes { get; set; }
    }
}
