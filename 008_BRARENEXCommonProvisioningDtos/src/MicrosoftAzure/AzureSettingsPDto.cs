namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    public class AzureSettingsPDto : StatusPDto
    {
    }
}
