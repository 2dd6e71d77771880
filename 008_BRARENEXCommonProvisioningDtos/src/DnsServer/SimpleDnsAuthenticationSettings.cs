/*
 * Adds a server type, API URL and user credentials to StatusPDto; both DNS input types derive from
 * it.
 */
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    public class SimpleDnsAuthenticationSettings: StatusPDto
    {
        public string DnsServerType { get; set; }
        public string ApiUrl { get; set; }
        public string UserId { get; set; }
        public string UserPassword { get; set; }
    }
}
