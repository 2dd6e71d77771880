namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowIvrSettingsPDto : SkypeServerSettingsPDto
    {
    }
}
