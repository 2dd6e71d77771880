/*
 * Describes one line of a placed cart order.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CartOrderLineItemPDto
    {
        [Logging("OfferId")]
        public string OfferId { get; set; }
        public int LineItemNumber { get; set; }
        /// <summary>
        /// The Logging name PartnerMpnId differs from the property name, so this value is tagged
        /// PartnerMpnId rather than PartnerIdOnRecord.
        /// </summary>
        [Logging("PartnerMpnId")]
        public string PartnerIdOnRecord { get; set; }
        [Logging("Quantity")]
        public int Quantity { get; set; }
        [Logging("SubscriptionId")]
        public string SubscriptionId { get; set; }
        /// <summary>
        /// Term duration is kept as a string, and this class checks no format.
        /// </summary>
        public string TermDuration { get; set; }
    }
}
