/*
 * Carries an organization's public folder list and a total count, which is held as text.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePublicFoldersListPDto : ExchangeOrganizationPDto
    {
        public string TotalCount { get; set; }

        /// <summary>
        /// Hides the inherited OrganizationName. The constructor reads the base value and writes
        /// the space-stripped copy only to this property.
        /// </summary>
        public string OrganizationName { get; set; }

        public ExchangePublicFoldersListPDto()
        {
            OrganizationName = !string.IsNullOrWhiteSpace(base.OrganizationName) ? base.OrganizationName.Replace(@" ", string.Empty) : string.Empty;
        }

        // results
        public List<ExchangePublicFolderPDto> PFList { get; set; }
    }
}
