using BRARENEX.Common.Provisioning.Dtos.Exchange;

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
    }
}
