/*
 * Wraps a concrete List of inactive users in a StatusPDto-derived response.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class InactiveUserListPDto : StatusPDto
    {
        public List<InactiveUserPDto> InactiveUser { get; set; }

    }
}
