using System;
using System.Collections.Generic;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// Cloud spending for one billing period. Nothing here makes TotalCost equal the sum of the
    /// item costs.
    /// </summary>
    public class Office365AzureSpendingListPDto : StatusPDto
    {
        public DateTimeOffset BillingStartDate { get; set; }

        public DateTimeOffset BillingEndDate { get; set; }

        public decimal TotalCost { get; set; }

        /// <summary>
        /// A public field left null when nothing sets it.
        /// </summary>
        public IList<Office365AzureSpendingPDto> AzureSpending;

    }
}
