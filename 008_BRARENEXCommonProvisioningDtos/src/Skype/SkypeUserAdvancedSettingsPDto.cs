/*
 * Adds to a user's policy settings an enabled flag and a registrar pool, plus the telephony fields
 * that SkypeUserTelephonySettingsPDto also declares, so one object carries both sets.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserAdvancedSettingsPDto : SkypeUserPolicySettingsPDto
    {
        public bool Enabled { get; set; }
        public string RegistrarPool { get; set; }
        public bool AudioVideoDisabled { get; set; }
        public bool RemoteCallControlTelephonyEnabled { get; set; }
        public bool EnterpriseVoiceEnabled { get; set; }
        public string LineURI { get; set; }
        public string LineServerURI { get; set; }
    }
}
