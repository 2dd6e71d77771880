/*
 * Adds one flag to the Skype Online settings that disables a user's audio and video.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineUserAudioVideoSettingsPDto : SkypeOnlineSettingsPDto
    {
        public bool AudioVideoDisabled { get; set; }
    }
}
