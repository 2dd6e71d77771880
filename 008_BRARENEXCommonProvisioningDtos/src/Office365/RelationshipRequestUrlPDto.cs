// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// Status plus the invitation link a customer opens to accept the relationship.
    /// </summary>
    public class RelationshipRequestUrlPDto : StatusPDto
    {
        public string RelationshipRequestUrl { get; set; }
    }
}
