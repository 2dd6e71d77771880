/*
 * Status-carrying list of Exchange recipients for a username; RecordCount is set separately from
 * the list's length.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class PolicyUserListPDto : StatusPDto
    {
        public string Username { get; set; }
        public IList<PolicyUserPDto> ExchangeRecipients { get; set; }
        public int RecordCount { get; set; }
    }
}
