namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class PersistentChatPolicyPDto : SkypeServerSettingsPDto
    {
    }
}
