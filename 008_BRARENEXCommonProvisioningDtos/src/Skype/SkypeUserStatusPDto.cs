/*
 * Holds a user's name and disabled flag alongside inherited server settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserStatusPDto : SkypeServerSettingsPDto
    {
        public string UserName { get; set; }
        public bool IsDisabled { get; set; }
    }
}
