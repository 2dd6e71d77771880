/*
 * Office365SubscriptionUpgradesOpsPDto names a source subscription, a target offer or
 * subscription, an upgrade type and a quantity for one tenant.
 * Office365SubscriptionUpgradeListPDto returns a status with a list of
 * Office365SubscriptionUpgradePDto entries, and each entry gives its eligibility, type, quantity
 * and target offer.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SubscriptionUpgradesOpsPDto : StatusPDto
    {
        [Logging("TenantId")]
        public string TenantId { get; set; }

        [Logging("SubscriptionId")]
        public string SubscriptionId { get; set; }

        [Logging("TargetOfferId")]
        public string TargetOfferId { get; set; }

        [Logging("TargetSubscriptionId")]
        public string TargetSubscriptionId { get; set; }

        public Office365SubscriptionUpgradeType UpgradeType { get; set; }

        [Logging("Quantity")]
        public int Quantity { get; set; }
    }

    public class Office365SubscriptionUpgradeListPDto : StatusPDto
    {
        /// <summary>
        /// This is a public field rather than a property, as in Office365SubscriptionListPDto.
        /// </summary>
        public IList<Office365SubscriptionUpgradePDto> SubscriptionUpgrades;
    }

    public class Office365SubscriptionUpgradePDto
    {
        /// <summary>
        /// The Logging name here, IsEligibleForUpgrade, differs from the property name IsEligible.
        /// </summary>
        [Logging("IsEligibleForUpgrade")]
        public bool IsEligible { get; set; }

        public Office365SubscriptionUpgradeType UpgradeType { get; set; }

        public int Quantity { get; set; }

        [Logging("TargetOffer")]
        public Office365OfferPDto TargetOffer { get; set; }
    }
}
