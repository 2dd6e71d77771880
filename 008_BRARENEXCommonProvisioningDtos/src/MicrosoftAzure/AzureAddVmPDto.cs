namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    public class AzureAddVmPDto : AzureSettingsPDto
    {
    }
}
