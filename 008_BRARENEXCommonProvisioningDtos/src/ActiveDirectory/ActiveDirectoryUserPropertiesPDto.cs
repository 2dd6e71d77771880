namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ActiveDirectoryUserPropertiesPDto : StatusPDto
    {
    }
}
