using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointLocalePDto : SharePointServerSettingsPDto
    {
    
        /// <summary>
        /// Only DisplayName of a locale is marked for logging.
        /// </summary>
        [Logging("DisplayName")]
        
        public string DisplayName { get; set; }
       
        public string Tag { get; set; }

        public string Lcid { get; set; }
        /// <summary>
        /// Lcid as a number; a Lcid that is not a number reads as 0.
        /// </summary>
        [IgnoreDataMember]
        public int LCID { get { int lcid; int.TryParse(Lcid, out lcid); return lcid; } set { Lcid = value.ToString(); } }
    }
}
