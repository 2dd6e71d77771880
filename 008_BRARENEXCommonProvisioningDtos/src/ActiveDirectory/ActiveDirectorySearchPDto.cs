namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ActiveDirectorySearchPDto : ActiveDirectoryOrganizationPDto
    {
    }
}
