/*
 * Sip domain settings that add SimpleUrl, tagged with the Logging attribute, to the members
 * inherited from SkypeServerSettingsPDto.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeSipDomainPDto : SkypeServerSettingsPDto
    {
        public SkypeSipDomainPDto()
        {
        }

        [Logging("SimpleUrl")]
        public string SimpleUrl
        {
            get;
            set;
        }
    }
}
