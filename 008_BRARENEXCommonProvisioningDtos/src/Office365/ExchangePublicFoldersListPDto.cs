/*
 * Wraps a set of public folders with their organization name and a count kept as text; the folders
 * serialize under the short key "PFs".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangePublicFoldersListPDto : StatusPDto
    {
        [JsonProperty("TotalCount")]
        public string TotalCount { get; set; }

        [JsonProperty("PFs")]
        public List<ExchangePublicFolderPDto> PFList { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        public ExchangePublicFoldersListPDto() { }
    }
}
