/*
 * Pairs the inherited status fields with a list of voice policies.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class VoicePolicyListPDto : StatusPDto
    {
        public List<VoicePolicyPDto> VoicePolicy;
    }
}
