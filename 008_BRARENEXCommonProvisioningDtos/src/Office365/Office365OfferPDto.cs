/*
 * Describes one Office 365 offer or subscription line, with quantity limits, billing cycles and
 * prerequisite offers. IsUsageBased is not stored; it is worked out from UnitType on each read.
 */
using System.Collections.Generic;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global

namespace BRARENEX.Common.Provisioning.Dtos.Office365 {
  public class Office365OfferPDto {
    [Logging("OfferId")] public string OfferId { get; set; }
    [Logging("SubscriptionId")] public string SubscriptionId { get; set; }
    [Logging("SubscriptionName")] public string Name { get; set; }
    public string Description { get; set; }
    [Logging("CategoryName")] public string Category { get; set; }
    [Logging("Quantity")] public int Quantity { get; set; }
    public int MaxQuantity { get; set; }
    public string UnitType { get; set; }
    public bool IsUsageBased {
      get {
        // A null UnitType becomes empty and so yields false. For example, "Azure_Service_Unit"
        // lowers to "azure_service_unit" and matches the second prefix, while "Licenses" matches
        // nothing.
        var q = (UnitType ?? string.Empty).ToLowerInvariant();
        return q.StartsWith("azureservice") || q.StartsWith("azure_service") || q.IndexOf("usage", System.StringComparison.OrdinalIgnoreCase) >= 0;
      }
    }
    [Logging("IsAddOn")] public bool IsAddOn { get; set; }
    /// <summary>
    /// Each new instance gets its own list holding Monthly, Annual and None.
    /// </summary>
    public List<string> SupportedBillingCycles = new List<string>(new[] { BillingCycleType.Monthly, BillingCycleType.Annual, BillingCycleType.None });

    /// <summary>
    /// Has no initializer, so it stays null until set.
    /// </summary>
    [Logging("PrerequisiteOffers")] public List<string> PrerequisiteOffers;
  }
}
