/*
 * Describes one rejected cart line with the catalog item and its error text, both marked with a
 * Logging attribute under their own names.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CartErrorLineItemPDto
    {
        [Logging("CatalogItemId")]
        public string CatalogItemId { get; set; }
        [Logging("ErrorDescription")]
        public string ErrorDescription { get; set; }
    }
}
