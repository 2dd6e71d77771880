/*
 * Describes one domain controller by Name, Fqdn and IpAddress, all as strings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class DomainControllerPDto
    {
        public string Name { get; set; }

        public string Fqdn { get; set; }

        public string IpAddress { get; set; }
    }
}
