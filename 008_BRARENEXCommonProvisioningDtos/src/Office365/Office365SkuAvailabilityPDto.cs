/*
 * Describes whether a catalog item can be bought or renewed, and on which terms. Both flags start
 * as true, so a result that never sets them reports the item as purchasable and renewable.
 */
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SkuAvailablityPDto : StatusPDto
    {
        public string CatalogItemId { get; set; }

        public bool IsPurchasable { get; set; } = true;

        public bool IsRenewable { get; set; } = true;

        public List<AvailabilityTermPDto> Terms { get; set; }
    }

    public class AvailabilityTermPDto
    {
        public string Duration { get; set; }

        public string Description { get; set; }

        public string RenewalTermDuration { get; set; }

        public string RenewalDescription { get; set; }

        public string CancellationRefundExpiresAfter { get; set; }
    }
}
