/*
 * Reports whether a zone exists, with the zone and inherited status fields.
 */
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    public class DnsResultPDto : StatusPDto
    {
        public bool Exists { get; set; } = false;
        public string DnsZone { get; set; }
    }
}
