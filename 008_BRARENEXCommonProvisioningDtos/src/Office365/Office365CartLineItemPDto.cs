/*
 * Describes one item to place in a cart: catalog item, subscription, display name, quantity and
 * scope.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CartLineItemPDto
    {
        /// <summary>
        /// CatalogItemId and Scope carry no Logging attribute, unlike the other three properties.
        /// </summary>
        public string CatalogItemId { get; set; }
        [Logging("SubscriptionId")]
        public string SubscriptionId { get; set; }
        [Logging("FriendlyName")]
        public string FriendlyName { get; set; }
        /// <summary>
        /// Quantity is a plain int, so an unset value reads as zero.
        /// </summary>
        [Logging("Quantity")]
        public int Quantity { get; set; }
        public string Scope { get; set; }
    }
}
