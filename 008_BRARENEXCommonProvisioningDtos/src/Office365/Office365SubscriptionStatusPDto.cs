/*
 * Pairs a subscription status with subscription and tenant identifiers, on top of the inherited
 * Office365CspSettingsPDto members, and gives each of the three a Logging attribute.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SubscriptionStatusPDto : Office365CspSettingsPDto
    {
        [Logging("Status")]
        public Office365SubscriptionStatus Status { get; set; }

        [Logging("SubscriptionId")]
        public string SubscriptionId { get; set; }

        [Logging("TenantId")]
        public string TenantId { get; set; }
    }
}
