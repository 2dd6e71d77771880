namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class MobilityPolicyPDto : SkypeServerSettingsPDto
    {
    }
}
