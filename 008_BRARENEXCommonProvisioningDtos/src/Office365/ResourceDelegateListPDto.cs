/*
 * Same shape as PolicyUserListPDto but listing ResourceDelegatePDto entries; RecordCount is set
 * separately and is not computed from the list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ResourceDelegateListPDto : StatusPDto
    {
        public string Username { get; set; }
        public IList<ResourceDelegatePDto> ExchangeRecipients { get; set; }
        public int RecordCount { get; set; }
    }
}
