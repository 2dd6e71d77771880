/*
 * Wraps a list of OWAMailboxPolicyPDto entries with the members inherited from StatusPDto, and the
 * list stays null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class OWAMailboxPolicyListPDto: StatusPDto
    {
        public OWAMailboxPolicyListPDto()
        {

        }

        public IList<OWAMailboxPolicyPDto> OWAPolicies
        {
            get;
            set;
        }
    }
}
