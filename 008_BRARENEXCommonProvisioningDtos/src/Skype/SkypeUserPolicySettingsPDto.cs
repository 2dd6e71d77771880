/*
 * Names, as strings, the policies assigned to the user of SkypeUserPDto: voice, dial plan,
 * conferencing, client version, PIN, external access, archiving, location, client, persistent chat
 * and mobility.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserPolicySettingsPDto : SkypeUserPDto
    {
        public string VoicePolicy { get; set; }
        public string DialPlan { get; set; }
        public string ConferencingPolicy { get; set; }
        public string ClientVersionPolicy { get; set; }
        public string PinPolicy { get; set; }
        public string ExternalAccessPolicy { get; set; }
        public string ArchivingPolicy { get; set; }
        public string LocationPolicy { get; set; }
        public string ClientPolicy { get; set; }
        public string PersistentChatPolicy { get; set; }
        public string MobilityPolicy { get; set; }
    }
}
