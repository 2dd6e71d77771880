/*
 * A single delegate entry with an EmailAddress and a DisplayName, shaped like PolicyUserPDto.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ResourceDelegatePDto : StatusPDto
    {
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
    }
}
