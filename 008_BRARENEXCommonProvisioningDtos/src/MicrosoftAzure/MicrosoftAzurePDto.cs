/*
 * Groups the values for an Azure request as plain unchecked strings: a user name and password,
 * subscription and tenant IDs, a network resource group, a virtual network name, an action and a
 * provider.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    public class MicrosoftAzurePDto
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string SubscriptionId { get; set; }

        public string NetworkResourceGroup { get; set; }

        public string VirtualNetworkName { get; set; }

        public string Action { get; set; }

        public string TenantId { get; set; }

        public string Provider { get; set; }
    }
}
