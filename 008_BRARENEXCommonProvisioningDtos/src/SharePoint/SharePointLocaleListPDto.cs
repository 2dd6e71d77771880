using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// Status result carrying the available locales.
    /// </summary>
    public class SharePointLocaleListPDto : StatusPDto
    {
        public IList<SharePointLocalePDto> SharePointLocales { get; set; }
    }
}
