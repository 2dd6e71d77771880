/*
 * User policies grouped by kind. Every kind reuses the same three-string SkypeUserPolicyPDto, and
 * the list wrapper keeps one field per kind next to its StatusPDto members.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserPolicyPDto
    {
        public string Name
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
    }

    public class SkypeUserPoliciesListPDto : StatusPDto
    {
        /// <summary>
        /// Each of these eleven lists is a public field with no initializer, so a kind that was
        /// never filled in is null rather than an empty list.
        /// </summary>
        public List<SkypeUserPolicyPDto> ConferencingPolicies;
        public List<SkypeUserPolicyPDto> ClientVersionPolicies;
        public List<SkypeUserPolicyPDto> PinPolicies;
        public List<SkypeUserPolicyPDto> ExternalAccessPolicies;
        public List<SkypeUserPolicyPDto> ArchivingPolicies;
        public List<SkypeUserPolicyPDto> LocationPolicies;
        public List<SkypeUserPolicyPDto> MobilityPolicies;
        public List<SkypeUserPolicyPDto> PersistentChatPolicies;
        public List<SkypeUserPolicyPDto> ClientPolicies;
        public List<SkypeUserPolicyPDto> VoicePolicies;
        public List<SkypeUserPolicyPDto> DialInPolicies;
    }
}
