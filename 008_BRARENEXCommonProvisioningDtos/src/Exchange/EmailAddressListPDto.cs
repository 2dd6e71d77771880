/*
 * Carries an Exchange organization's email address entries and starts with an empty list.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class EmailAddressListPDto : ExchangeOrganizationPDto
    {
        public EmailAddressListPDto()
        {
            // Strips spaces from the inherited name, so "My Org" becomes "MyOrg". A null or blank
            // name becomes an empty string.
            OrganizationName = !string.IsNullOrWhiteSpace(base.OrganizationName) ? base.OrganizationName.Replace(@" ", string.Empty) : string.Empty;
            // resultset
            EmailAddresses = new List<EmailAddressPDto>();
        }

        public IList<EmailAddressPDto> EmailAddresses { get; set; }
    }
}
