/*
 * Holds tenant and administrator details for SharePoint Online as plain string properties, plus
 * the members inherited from StatusPDto.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineSettingsPDto : StatusPDto
    {
        public string Administrator { get; set; }
        public string AdminPassword { get; set; }
        public string TenantId { get; set; }
        public string TenantName { get; set; }
        public string PrimaryDomainPrefix { get; set; }
    }
}
