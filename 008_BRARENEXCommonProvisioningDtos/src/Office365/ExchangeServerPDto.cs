/*
 * Describes an Exchange server by extending the domain controller record with host, domain, role,
 * version, edition and data path details.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeServerPDto : DomainControllerPDto
    {
        public string HostName { get; set; }
        public string Domain { get; set; }

        /// <summary>
        /// The role values are held as strings, unlike OutLookAnywhereEnabled, which is a bool that
        /// defaults to true.
        /// </summary>
        public string IsClientAccessServer { get; set; }
        public string IsMailboxServer { get; set; }
        public string AdminDisplayVersion { get; set; }
        public string Edition { get; set; }

        public bool OutLookAnywhereEnabled { get; set; } = true;

        public string ExchangeVersion { get; set; }
        public string DataPath { get; set; }
        public string DataPathEx { get; set; }
    }
}
