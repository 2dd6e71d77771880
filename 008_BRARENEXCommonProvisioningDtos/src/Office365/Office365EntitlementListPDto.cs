/*
 * Holds an entitlement list result: the list object carries entitlements, and each entitlement can
 * nest included entitlements with their own product, SKU and quantity.
 */
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365EntitlementListPDto : StatusPDto
    {
        /// <summary>
        /// A public field rather than a property, and it stays null until a caller assigns a list.
        /// </summary>
        public List<Office365EntitlementPDto> Entitlements;
    }

    public class Office365EntitlementPDto
    {
        public List<Office365IncludedEntitlementPDto> IncludedEntitlements { get; set; }

        public string EntitlementType { get; set; }

        public string ProductId { get; set; }

        public string SkuId { get; set; }

        public int Quantity { get; set; }

        public string ReferenceOrderId { get; set; }

        public string ReferenceOrderLineItemId { get; set; }

        public string ReferenceOrderLineItemAlternateId { get; set; }
    }

    public class Office365IncludedEntitlementPDto
    {
        public string ProductId { get; set; }

        public string SkuId { get; set; }

        public int Quantity { get; set; }
    }
}
