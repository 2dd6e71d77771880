namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowManagersSettingsPDto : SkypeServerSettingsPDto
    {
    }
}
