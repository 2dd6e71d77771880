/*
 * Reports a cart result: inherited status fields, cart id, expiry and any rejected lines.
 */
using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CartResultPDto : StatusPDto
    {
        public string CartId { get; set; }
        /// <summary>
        /// Not nullable, so an unset expiry reads as DateTime.MinValue.
        /// </summary>
        public DateTime ExpirationTimestamp { get; set; }
        public List<Office365CartErrorLineItemPDto> CartErrorLineItems { get; set; }
    }
}
