/*
 * Holds a list of ActiveSync policies alongside the status fields of StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ActiveSyncPolicyListPDto :StatusPDto
    {
        public IList<ActiveSyncPolicyPDto> ActiveSyncPolicies { get; set; }

    }
}
