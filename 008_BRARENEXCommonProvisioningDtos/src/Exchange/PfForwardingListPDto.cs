/*
 * Carries an organization's PF forwarding entries, typed as mailbox forwarding DTOs, and a total
 * count held as text.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class PfForwardingListPDto : ExchangeOrganizationPDto
    {
        public string TotalCount { get; set; }

        public PfForwardingListPDto()
        {
            // Removes spaces from a non-blank inherited name, or else stores an empty string.
            // PfForwardingList stays null until it is assigned.
            OrganizationName = !string.IsNullOrWhiteSpace(base.OrganizationName) ? base.OrganizationName.Replace(@" ", string.Empty) : string.Empty;
        }

        // results
        public List<ExchangeMailboxForwardingPDto> PfForwardingList { get; set; }
    }
}
