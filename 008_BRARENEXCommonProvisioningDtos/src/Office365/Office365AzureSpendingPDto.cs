/*
 * Describes spending for one Azure resource and has no StatusPDto base.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365AzureSpendingPDto
    {
        /// <summary>
        /// Nullable, so an entry may have no budget. PercentUsed and TotalCost are plain decimals
        /// and read 0 when unset.
        /// </summary>
        [Logging("BudgetAmount")] public decimal? BudgetAmount { get; set; }

        [Logging("PercentUsed")] public decimal PercentUsed { get; set; }

        [Logging("TotalCost")] public decimal TotalCost { get; set; }

        [Logging("ResourceId")] public string ResourceId { get; set; }

        [Logging("ResourceName")] public string ResourceName { get; set; }
    }
}
