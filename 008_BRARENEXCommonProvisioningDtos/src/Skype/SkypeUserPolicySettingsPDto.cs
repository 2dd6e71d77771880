namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserPolicySettingsPDto : SkypeUserPDto
    {
    }
}
