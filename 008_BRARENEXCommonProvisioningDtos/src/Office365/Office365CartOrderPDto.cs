/*
 * Describes one placed cart order: its lines, id, status, billing cycle, customer reference, and
 * an optional creation date and total price.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CartOrderPDto
    {
        public List<Office365CartOrderLineItemPDto> CartOrderLineItem { get; set; }
        /// <summary>
        /// The Logging name for this Id is CartId.
        /// </summary>
        [Logging("CartId")]
        public string Id { get; set; }
        public string Status { get; set; }
        public string BillingCycle { get; set; }
        /// <summary>
        /// Nullable, so a missing date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? CreationDate { get; set; }

        [Logging("ReferenceCustomerId")]
        public string ReferenceCustomerId { get; set; }
        
        /// <summary>
        /// Nullable, so an absent price is null rather than zero.
        /// </summary>
        public double? TotalPrice { get; set; }

    }
}
