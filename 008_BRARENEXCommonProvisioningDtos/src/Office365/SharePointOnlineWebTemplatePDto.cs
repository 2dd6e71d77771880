/*
 * Describes one SharePoint Online web template; inheriting SharePointOnlineSettingsPDto lets it
 * also carry those shared settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineWebTemplatePDto : SharePointOnlineSettingsPDto
    {
        public string TemplateId { get; set; }
        public string Name { get; set; }
        public string Lcid { get; set; }
        public bool IsHidden { get; set; }
        public int CompatibilityLevel { get; set; }
    }
}
