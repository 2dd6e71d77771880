/*
 * Describes one Exchange server on DomainControllerPDto: host, domain, roles, version, URLs and
 * data paths, with roles held as strings.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeServerPDto : DomainControllerPDto
    {
        public string HostName { get; set; }
        public string Domain { get; set; }
        public string IsClientAccessServer { get; set; }
        public string IsMailboxServer { get; set; }
        public string AdminDisplayVersion { get; set; }
        public string Edition { get; set; }
        public string ExtranetUrl { get; set; }
        public string IntranetUrl { get; set; }
        public bool OutLookAnywhereEnabled
        {
            get
            {
                // True only when both URLs are non-null and non-empty; for example, ExtranetUrl
                // set but IntranetUrl empty gives false.
                if (!string.IsNullOrEmpty(ExtranetUrl) && !string.IsNullOrEmpty(IntranetUrl))
                    return true;
                return false;
            }

            // Assignments are discarded, so the value is always computed from the URLs.
            set { }
        }
        public string ExchangeVersion { get; set; }
        public string DataPath { get; set; }
        public string DataPathEx { get; set; }
    }
}
