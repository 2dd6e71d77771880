namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class ConferencingPolicyPDto : SkypeServerSettingsPDto
    {
    }
}
