/*
 * Groups the policy lists for a Skype Online user, one SkypeOnlinePolicyListPDto per policy kind.
 * Each nested list carries a status of its own besides this outer object's status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineUserPoliciesListPDto : StatusPDto
    {
        /// <summary>
        /// These public fields have no initialisers, so any kind left unassigned stays null.
        /// </summary>
        public SkypeOnlinePolicyListPDto ConferencingPolicies;
        public SkypeOnlinePolicyListPDto ClientVersionPolicies;
        public SkypeOnlinePolicyListPDto PinPolicies;
        public SkypeOnlinePolicyListPDto ExternalAccessPolicies;
        public SkypeOnlinePolicyListPDto ArchivingPolicies;
        public SkypeOnlinePolicyListPDto LocationPolicies;
        public SkypeOnlinePolicyListPDto MobilityPolicies;
        public SkypeOnlinePolicyListPDto PersistentChatPolicies;
        public SkypeOnlinePolicyListPDto ClientPolicies;
        public SkypeOnlinePolicyListPDto VoicePolicies;
        public SkypeOnlinePolicyListPDto DialPlanPolicies;
        public SkypeOnlinePolicyListPDto BroadcastMeetingPolicies;
        public SkypeOnlinePolicyListPDto OnlineDialOutPolicies;
    }
}
