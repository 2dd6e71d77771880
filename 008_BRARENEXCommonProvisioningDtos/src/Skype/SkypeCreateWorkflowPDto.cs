namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeCreateWorkflowPDto : SkypeServerSettingsPDto
    {
    }
}
