namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserTelephonySettingsPDto : SkypeUserPDto
    {
    }
}
