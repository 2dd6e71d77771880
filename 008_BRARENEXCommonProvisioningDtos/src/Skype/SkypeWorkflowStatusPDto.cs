namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowStatusPDto : SkypeServerSettingsPDto
    {
    }
}
