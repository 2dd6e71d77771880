namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeResponseQueuePDto : SkypeServerSettingsPDto
    {
    }
}
