using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// What an Azure account holds: its subscriptions, or, in one subscription, its resource groups, regions,
    /// the virtual networks of the network resource group and the subnets of the virtual network.
    /// </summary>
    public class MicrosoftAzureDetailsPDto : StatusPDto
    {
        public List<string> Subscriptions { get; set; }
        public List<string> ResourceGroups { get; set; }
        public List<string> Regions { get; set; }
        public List<string> VirtualNetworks { get; set; }
        public List<string> Subnets { get; set; }
    }
}
