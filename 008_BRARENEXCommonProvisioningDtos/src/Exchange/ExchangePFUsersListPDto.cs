/*
 * Carries an organization's PF user list and a total count, which is held as text.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePFUsersListPDto : ExchangeOrganizationPDto
    {
        public string TotalCount { get; set; }

        public ExchangePFUsersListPDto()
        {
            // Removes spaces from a non-blank inherited organization name, or else stores an empty
            // string. PFUsersList has no initializer and stays null until it is set.
            OrganizationName = !string.IsNullOrWhiteSpace(base.OrganizationName) ? base.OrganizationName.Replace(@" ", string.Empty) : string.Empty;
        }

        // results
        public List<ExchangePFUserPDto> PFUsersList { get; set; }
    }
}
