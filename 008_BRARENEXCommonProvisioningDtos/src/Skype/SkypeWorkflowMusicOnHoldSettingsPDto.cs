namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowMusicOnHoldSettingsPDto : SkypeServerSettingsPDto
    {
    }
}
