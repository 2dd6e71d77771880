using BRARENEX.Common.Provisioning.Dtos.Exchange;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// One indirect reseller linked to a customer tenant.
    /// </summary>
    public class Office365CustomersIndirectResellersPDto
    {
        [Logging("TenantId")] public string TenantId { get; set; }
        /// <summary>
        /// Logged as ResellerName, not as Name.
        /// </summary>
        [Logging("ResellerName")] public string Name { get; set; }
        [Logging("MpnId")] public string MpnId { get; set; }
        /// <summary>
        /// A free-form string, so no set of values is enforced here.
        /// </summary>
        [Logging("RelationshipType")] public string RelationshipType { get; set; }        
    }
}
