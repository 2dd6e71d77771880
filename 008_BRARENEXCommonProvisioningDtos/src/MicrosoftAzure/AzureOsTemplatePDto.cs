namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    public class AzureOsTemplatePDto : AzureSettingsPDto
    {
    }
}
