/*
 * Carries one SKU's catalog details: identifiers, text, billing cycles, quantity bounds and lists
 * of variables, with an open dictionary for attributes that have no fixed property.
 */
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SkuPDto : StatusPDto
    {
        public string ProductId { get; set; }

        public string SkuId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public List<string> SupportedBillingCycles { get; set; }

        /// <summary>
        /// Defaults to true, as IsMicrosoftProduct does, so an unset SKU reads as a trial Microsoft
        /// product.
        /// </summary>
        public bool IsTrial { get; set; } = true;

        public bool IsMicrosoftProduct { get; set; } = true;

        public string PublisherName { get; set; }

        public int MinimumQuantity { get; set; }

        public int MaximumQuantity { get; set; }

        public Dictionary<string, object> DynamicAttributes { get; set; }

        public List<string> PurchasePrerequisites { get; set; }

        public List<string> InventoryVariables { get; set; }

        public List<string> ProvisioningVariables { get; set; }
    }
}
