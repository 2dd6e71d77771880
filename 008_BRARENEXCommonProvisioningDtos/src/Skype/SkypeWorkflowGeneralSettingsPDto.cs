namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowGeneralSettingsPDto : SkypeServerSettingsPDto
    {
    }
}
