namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ADOrganizationListObjectModePDto : StatusPDto
    {
    }
}
