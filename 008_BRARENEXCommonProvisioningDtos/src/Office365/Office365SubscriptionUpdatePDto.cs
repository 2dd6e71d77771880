/*
 * Carries a subscription's new friendly name and quantity, with the subscription and tenant
 * identifiers, on top of the inherited Office365CspSettingsPDto members.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SubscriptionUpdatePDto : Office365CspSettingsPDto
    {
        [Logging("SubscriptionId")]
        public string SubscriptionId { get; set; }

        [Logging("FriendlyName")]
        public string FriendlyName { get; set; }

        [Logging("Quantity")]
        public int Quantity { get; set; }

        [Logging("TenantId")]
        public string TenantId { get; set; }
    }
}
