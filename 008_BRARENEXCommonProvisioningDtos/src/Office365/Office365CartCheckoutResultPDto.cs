/*
 * Carries the orders produced by a cart checkout, along with the status fields inherited from
 * StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CartCheckoutResultPDto : StatusPDto
    {
        public List<Office365CartOrderPDto> CartOrders { get; set; }
    }
}
