namespace BRARENEX.Common.Provisioning.Dtos
{
    public class WebsiteListPDto : StatusPDto
    {
    }
}
