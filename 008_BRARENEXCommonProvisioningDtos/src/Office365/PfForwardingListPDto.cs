/*
 * Returns forwarding entries as ExchangeMailboxForwardingPDto items with a string count; both keys
 * fall back to the property names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class PfForwardingListPDto : StatusPDto
    {
        [JsonProperty]
        public string TotalCount { get; set; }

        [JsonProperty]
        public List<ExchangeMailboxForwardingPDto> PfForwardingList { get; set; }

        public PfForwardingListPDto() { }
    }

}
