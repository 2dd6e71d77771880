namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserAdvancedSettingsPDto : SkypeUserPDto
    {
        public bool Enabled { get; set; }
        public string RegistrarPool { get; set; }
        public bool AudioVideoDisabled { get; set; }
        public bool RemoteCallControlTelephonyEnabled { get; set; }
        public bool EnterpriseVoiceEnabled { get; set; }
        public string LineURI { get; set; }
        public string LineServerURI { get; set; }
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
