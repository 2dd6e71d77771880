/*
 * Data carriers for ordering add-ons under a parent subscription. Office365AddOnOfferOrdersPDto
 * holds a tenant id, a parent subscription id and a list of order lines, and inherits status
 * members from StatusPDto. Each line names an add-on offer, its subscription, a friendly name and
 * a quantity.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365AddOnOfferOrderPDto
    {
        [Logging("AddOnOfferId")]
        public string AddOnOfferId { get; set; }

        [Logging("AddOnSubscriptionId")]
        public string AddOnSubscriptionId { get; set; }

        [Logging("FriendlyName")]
        public string FriendlyName { get; set; }

        [Logging("Quantity")]
        public int Quantity { get; set; }
    }

    public class Office365AddOnOfferOrdersPDto: StatusPDto
    {
        public Office365AddOnOfferOrdersPDto()
        {
        }

        [Logging("TenantId")]
        public string TenantId { get; set; }
        [Logging("ParentSubscriptionId")]
        public string ParentSubscriptionId { get; set; }
        /// <summary>
        /// Unlike the properties beside it, Offers has no Logging attribute.
        /// </summary>
        public List<Office365AddOnOfferOrderPDto> Offers { get; set; }
    }
}
