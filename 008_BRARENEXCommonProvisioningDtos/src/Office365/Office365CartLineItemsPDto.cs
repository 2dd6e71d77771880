/*
 * Groups the cart line items with the target tenant and billing cycle, on top of the settings
 * inherited from Office365CspSettingsPDto.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CartLineItemsPDto : Office365CspSettingsPDto
    {
        public List<Office365CartLineItemPDto> CartLineItems { get; set; }

        [Logging("TenantId")]
        public string TenantId { get; set; }

        /// <summary>
        /// The billing cycle is free text, not an enum, so this class checks no value.
        /// </summary>
        public string BillingCycleType { get; set; }
    }
}
