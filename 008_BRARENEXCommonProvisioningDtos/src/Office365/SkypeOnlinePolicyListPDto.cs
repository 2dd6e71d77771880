/*
 * Wraps a list of Skype Online policies with the inherited status fields.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlinePolicyListPDto : StatusPDto
    {
        public List<SkypeOnlinePolicyPDto> Policies;
    }
}
