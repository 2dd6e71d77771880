/*
 * Data carriers for ordering offers in a tenant. Office365OfferOrdersPDto adds a tenant id, order
 * lines and a billing cycle type to the members it inherits from Office365CspSettingsPDto. Each
 * line names an offer, its subscription, a friendly name and a quantity.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365OfferOrderPDto
    {
        [Logging("OfferId")]
        public string OfferId { get; set; }

        [Logging("SubscriptionId")]
        public string SubscriptionId { get; set; }

        [Logging("FriendlyName")]
        public string FriendlyName { get; set; }

        [Logging("Quantity")]
        public int Quantity { get; set; }
    }

    public class Office365OfferOrdersPDto: Office365CspSettingsPDto
    {
        public Office365OfferOrdersPDto()
        {
        }

        [Logging("TenantId")]
        public string TenantId { get; set; }

        public List<Office365OfferOrderPDto> Offers { get; set; }
        /// <summary>
        /// This is a free string; nothing here checks its value.
        /// </summary>
        public string BillingCycleType { get; set; }
    }
}
