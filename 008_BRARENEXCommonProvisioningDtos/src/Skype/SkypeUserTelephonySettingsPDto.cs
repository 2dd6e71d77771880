/*
 * Holds a user's telephony switches (audio/video disabled, remote call control, enterprise voice)
 * together with the line URI and the line server URI.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserTelephonySettingsPDto : SkypeUserPDto
    {
        public bool AudioVideoDisabled { get; set; }
        public bool RemoteCallControlTelephonyEnabled { get; set; }
        public bool EnterpriseVoiceEnabled { get; set; }
        public string LineURI { get; set; }
        public string LineServerURI { get; set; }
    }
}
