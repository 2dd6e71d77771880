/*
 * Describes one license by offer, product, name and SKU part number, with its service plans and a
 * target type.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365UserLicensePDto
    {
        [Exchange.Logging("OfferId")]
        public string OfferId { get; set; }
        [Exchange.Logging("ProductId")]
        public string ProductId { get; set; }
        [Exchange.Logging("Name")]
        public string Name { get; set; }
        public string SkuPartNumber { get; set; }
        /// <summary>
        /// A public field rather than a property, and null until assigned.
        /// </summary>
        public IList<Office365ServicePlan> ServicePlans;
        public string TargetType { get; set; }
    }
}
