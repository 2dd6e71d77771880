using BRARENEX.Common.Provisioning.Dtos.Exchange;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// The CSP settings request plus the category whose offers are asked for.
    /// </summary>
    public class Office365GetOfferPDto : Office365CspSettingsPDto
    {

        [Logging("CategoryName")]
        public string CategoryName { get; set; }
    }
}
