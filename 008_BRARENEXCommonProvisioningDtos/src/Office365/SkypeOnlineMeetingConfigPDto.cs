/*
 * Adds a meeting logo, given as an image and as a URL, to the Skype Online settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineMeetingConfigPDto : SkypeOnlineSettingsPDto
    {
        public string LogoImage { get; set; }
        public string LogoUrl { get; set; }
    }
}
