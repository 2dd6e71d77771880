using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365PartnerPDto
    {

        /// <summary>
        /// Microsoft id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Stored as free text, with no Logging attribute.
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// Microsoft partner id
        /// </summary>
        [Logging("MpnId")]
        public string MpnId { get; set; }
        /// <summary>
        /// Partner company name
        /// </summary>
        [Logging("PartnerName")]
        public string Name { get; set; }
        /// <summary>
        /// Relationship with Microsoft
        /// </summary>
        public Office365PartnerRelationshipType RelationshipType { get; set; }
        /// <summary>
        /// Account state
        /// </summary>
        public string State { get; set; }
    }

    /// <summary>
    /// Status result that carries partner accounts. Partners is a field with no initializer, so it
    /// is null until filled.
    /// </summary>
    public class Office365PartnerListPDto : StatusPDto
    {
        /// <summary>
        /// Microsoft partner account list
        /// </summary>
        public IList<Office365PartnerPDto> Partners;
    }
}
