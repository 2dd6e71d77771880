using System.Collections.Generic;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// The offer list for one tenant, with the status fields from StatusPDto.
    /// </summary>
    public class Office365OffersPDto : StatusPDto
    {

        public List<Office365OfferPDto> Offers { get; set; }

        public string TenantId { get; set; }
    }
}
