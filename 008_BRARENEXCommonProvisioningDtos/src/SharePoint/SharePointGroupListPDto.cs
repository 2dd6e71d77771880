using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// Groups returned together with a status from StatusPDto.
    /// </summary>
    public class SharePointGroupListPDto : StatusPDto
    {
        public IList<SharePointGroupPDto> SharePointGroups { get; set; }
    }
}
