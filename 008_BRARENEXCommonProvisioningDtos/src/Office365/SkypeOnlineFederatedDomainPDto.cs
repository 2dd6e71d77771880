/*
 * Adds a domain name to the Skype Online settings of SkypeOnlineSettingsPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineFederatedDomainPDto : SkypeOnlineSettingsPDto
    {
        public string DomainName { get; set; }
    }
}
