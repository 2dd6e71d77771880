/*
 * Pairs a list of Exchange permission user entries with the status fields inherited from
 * StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangePermissionUserListPDto : StatusPDto
    {
        public IList<ExchangePermissionUserPDto> ExchangePermissionUsers { get; set; }
    }
}
