/*
 * Wraps ActiveSync policies with inherited status fields; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ActiveSyncPolicyListPDto : StatusPDto
    {
        public IList<ActiveSyncPolicyPDto> ActiveSyncPolicies { get; set; } = new List<ActiveSyncPolicyPDto>();
    }
}
