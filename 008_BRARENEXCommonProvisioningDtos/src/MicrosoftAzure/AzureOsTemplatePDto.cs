namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// An image of Azure's library and the region it is used in (the keys of Constants.CloudVirtualization:
    /// azurepublisher, azureoffer, azureskus, azureversion, azureostype, region).
    /// </summary>
    public class AzureOsTemplatePDto : AzureSettingsPDto
    {
        public string Region { get; set; }
        public string Publisher { get; set; }
        public string Offer { get; set; }
        public string Skus { get; set; }
        public string Version { get; set; }
        public string OsType { get; set; }
    }
}
