/*
 * Carries the users with Exchange permissions for an organization and starts with an empty user
 * list.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePermissionUserListPDto : ExchangeOrganizationPDto
    {
        public ExchangePermissionUserListPDto()
        {
            // Normalises the organizational unit rather than the name. Spaces are removed from a
            // non-blank value, so "Sales Team" becomes "SalesTeam"; otherwise the value is empty.
            OrganizationOU = !string.IsNullOrWhiteSpace(base.OrganizationOU) ? base.OrganizationOU.Replace(@" ", string.Empty) : string.Empty;
            // resultset
            ExchangePermissionUsers = new List<ExchangePermissionUserPDto>();
        }

        public IList<ExchangePermissionUserPDto> ExchangePermissionUsers { get; set; }
    }
}
