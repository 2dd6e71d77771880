namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowDetailsPDto : SkypeServerSettingsPDto
    {
    }
}
