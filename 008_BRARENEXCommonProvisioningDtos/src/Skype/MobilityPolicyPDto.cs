/*
 * Describes one mobility policy: name, description, switches for mobility, outside voice and IP
 * audio/video, and Wi-Fi requirements for IP audio and video. It carries no status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class MobilityPolicyPDto
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool EnableMobility { get; set; }
        public bool EnableOutsideVoice { get; set; }
        public bool EnableIPAudioVideo { get; set; }
        public bool RequireWiFiForIPAudio { get; set; }
        public bool RequireWiFiForIPVideo { get; set; }
    }
}
