namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserAdvancedSettingsPDto : SkypeUserPDto
    {
    }
}
