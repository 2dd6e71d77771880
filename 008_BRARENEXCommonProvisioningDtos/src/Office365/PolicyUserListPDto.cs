/*
 * Holds a Username, its PolicyUserPDto list and a RecordCount that nothing here ties to the list's
 * length.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class PolicyUserListPDto : StatusPDto
    {
        public string Username { get; set; }
        public IList<PolicyUserPDto> ExchangeRecipients { get; set; }
        public int RecordCount { get; set; }
    }
}
