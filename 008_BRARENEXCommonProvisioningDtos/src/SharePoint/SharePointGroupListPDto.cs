/*
 * Carries a list of SharePoint group DTOs along with inherited status, and offers a second
 * property name over the same list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointGroupListPDto : StatusPDto
    {
        public IList<SharePointGroupPDto> SharePointGroups { get; set; }
        /// <summary>
        /// The alias is left out of data-contract serialization, so the list is written only once,
        /// under SharePointGroups.
        /// </summary>
        [IgnoreDataMember]
        public IList<SharePointGroupPDto> SPGroups { get { return SharePointGroups; } set { SharePointGroups = value; } }
    }
}
