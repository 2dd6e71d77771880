/*
 * A single entry with an EmailAddress and a DisplayName, plus the members inherited from
 * StatusPDto.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class PolicyUserPDto : StatusPDto
    {
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
    }
}
