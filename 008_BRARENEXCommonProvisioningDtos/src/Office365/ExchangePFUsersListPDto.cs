/*
 * Returns public folder user permissions under the key "ListOfPFsAndUsers"; TotalCount has no name
 * given, so Json.NET writes it as "TotalCount".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangePFUsersListPDto : StatusPDto
    {
        [JsonProperty]
        public string TotalCount { get; set; }

        [JsonProperty("ListOfPFsAndUsers")]
        public List<ExchangePFUserPDto> PFUsersList { get; set; }

        public ExchangePFUsersListPDto() { }
    }
}
