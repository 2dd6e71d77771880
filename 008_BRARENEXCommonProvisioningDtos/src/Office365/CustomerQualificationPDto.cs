using BRARENEX.Common.Provisioning.Dtos.Exchange;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// Status plus the customer's qualification as a plain string; the lower-case name is kept as
    /// is.
    /// </summary>
    public class CustomerQualificationPDto : StatusPDto
    {
        public string qualification { get; set; }
    }
}
