/*
 * Adds provider, domain name and two paths to the inherited server type and login fields.
 */
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    public class InputDnsPDto: SimpleDnsAuthenticationSettings
    {
        public string Provider { get; set; }
        public string DomainName { get; set; }
        public string SimpleDnsExePath { get; set; }
        public string DnsPath { get; set; }
    }
}
