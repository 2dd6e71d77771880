namespace BRARENEX.Common.Provisioning.Dtos
{
    public class CommonWebsitePropertiesPDto : StatusPDto
    {
    }
}
