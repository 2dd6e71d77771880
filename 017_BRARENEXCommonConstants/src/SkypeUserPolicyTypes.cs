/*
 * Keys for user policy kinds, each in camelCase and ending in Policy, running from dial plan and
 * voice through archiving, external access, PIN and persistent chat.
 */
namespace BRARENEX.Common.Constants
{
    public static class SkypeUserPolicyTypes
    {
        public const string DialPlanPolicy = "dialPlanPolicy";
        public const string VoicePolicy = "voicePolicy";
        public const string MobilityPolicy = "mobilityPolicy";
        public const string ConferencingPolicy = "conferencingPolicy";
        public const string ClientPolicy = "clientPolicy";
        /// <summary>
        /// This key shares a prefix with clientPolicy above but is a separate string.
        /// </summary>
        public const string ClientVersionPolicy = "clientVersionPolicy";
        public const string LocationPolicy = "locationPolicy";
        public const string ArchivingPolicy = "archivingPolicy";
        public const string ExternalAccessPolicy = "externalAccessPolicy";
        public const string PinPolicy = "pinPolicy";
        public const string PersistentChatPolicy = "persistentChatPolicy";
    }
}
