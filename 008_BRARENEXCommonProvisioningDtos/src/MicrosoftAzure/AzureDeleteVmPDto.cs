/*
 * AzureVirtualization.DeleteVirtualMachine reads only MachineName; the account comes from its
 * separate settings argument.
 */
namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    public class AzureDeleteVmPDto : AzureSettingsPDto
    {
        public string MachineName { get; set; }
    }
}
