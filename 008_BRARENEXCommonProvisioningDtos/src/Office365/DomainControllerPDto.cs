/*
 * Holds one domain controller's name, Fqdn and IP address as plain strings, with no checks.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class DomainControllerPDto
    {
        public string Name { get; set; }
        public string Fqdn { get; set; }
        public string IpAddress { get; set; }
    }
}
