/*
 * Names one Skype Online user on top of the shared Skype Online settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineUserPDto : SkypeOnlineSettingsPDto
    {
        public string UserName { get; set; }
    }
}
