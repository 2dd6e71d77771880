/*
 * Reports a cart update result: the cart id, its status text and expiry.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365UpdateCartResultPDto : StatusPDto
    {
        public string CartId { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Not nullable, so an unset expiry reads as DateTime.MinValue.
        /// </summary>
        public DateTime ExpirationTimestamp { get; set; }
    }
}
