/*
 * Describes a DNS server install: DNS, chroot, PID file and service paths, type and version, with
 * inherited status fields.
 */
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    public class DnsServerSettingsPDto: StatusPDto
    {
        public string DnsPath { get; set; }
        public string ChRootDir { get; set; }
        public string PIDFilePath { get; set; }
        public string ServicePath { get; set; }
        public string DnsServerType { get; set; }
        public string DnsServerVersion { get; set; }
    }
}
