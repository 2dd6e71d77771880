namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    public class MicrosoftAzureDetailsPDto : StatusPDto
    {
    }
}
