/*
 * Data carriers for the add-ons on offer. Office365OfferAddOnsPDto returns them as a list beside
 * the status members it inherits from StatusPDto. Each entry gives an add-on's id, name,
 * description, quantity bounds, billing cycles and unit type; IsUsageBased is derived from the
 * unit type.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365OfferAddOnPDto
    {
        public Office365OfferAddOnPDto()
        {
        }

        [Logging("AddOnOfferId")]
        public string AddOnOfferId { get; set; }

        [Logging("AddOnOfferName")]
        public string AddOnOfferName { get; set; }

        public string AddOnOfferDescription { get; set; }

        public int MinQuantity { get; set; }

        public int MaxQuantity { get; set; }
        /// <summary>
        /// This is a public field, not a property.
        /// </summary>
        public List<string> SupportedBillingCycles;
        public string UnitType { get;set; }
        public bool IsUsageBased
        {
            // Null or empty gives false; otherwise the match ignores case, so "usage" gives true
            // and any other text false.
            get { return string.IsNullOrEmpty(UnitType)? false: UnitType.Equals("Usage", System.StringComparison.OrdinalIgnoreCase);}
        }  
    }

    public class Office365OfferAddOnsPDto : StatusPDto
    {
        public Office365OfferAddOnsPDto()
        {
        }

        public List<Office365OfferAddOnPDto> AddOnOffers { get; set; }
    }
}
