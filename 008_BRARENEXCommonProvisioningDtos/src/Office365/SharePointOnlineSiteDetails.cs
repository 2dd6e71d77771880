/*
 * Adds current usage figures, subsite count and hub, group, Teams and guest people-picker flags to
 * the inherited site fields, as used in SharePointOnlineSiteListPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineSiteDetails : SharePointOnlineSitePDto
    {
        public string Status { get; set; }
        public int ResourceUsageCurrent { get; set; }
        public int StorageUsageCurrent { get; set; }
        public int SubsiteCount { get; set; }
        public bool IsHubSite { get; set; }
        public bool IsGroup { get; set; }
        public bool IsTeams { get; set; }
        public bool ShowPeoplePickerSuggestionsForGuestUsers { get; set; }       
    }
}
