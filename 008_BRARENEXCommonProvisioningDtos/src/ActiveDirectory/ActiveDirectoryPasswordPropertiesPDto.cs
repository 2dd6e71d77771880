namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ActiveDirectoryPasswordPropertiesPDto : ActiveDirectoryOrganizationPDto
    {
    }
}
