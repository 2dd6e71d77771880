namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    public class AzureOsTemplateDetailsPDto : StatusPDto
    {
    }
}
