namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// The Azure account an operation runs under (the fields of MicrosoftAzurePDto but the action and the
    /// tenant, which CSPAzurePDto adds), with the status of the answer.
    /// </summary>
    public class AzureSettingsPDto : StatusPDto
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SubscriptionId { get; set; }
        public string NetworkResourceGroup { get; set; }
        public string VirtualNetworkName { get; set; }
        public string Provider { get; set; }
    }
}
