namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowDeletePDto : SkypeServerSettingsPDto
    {
    }
}
