/*
 * A list of locales with a status; Locales is an alias over SharePointLocales, marked
 * IgnoreDataMember so the list is written once, under SharePointLocales.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointLocaleListPDto : StatusPDto
    {
        public IList<SharePointLocalePDto> SharePointLocales { get; set; }
        [IgnoreDataMember]
        public IList<SharePointLocalePDto> Locales { get { return SharePointLocales; } set { SharePointLocales = value; } }
    }
}
