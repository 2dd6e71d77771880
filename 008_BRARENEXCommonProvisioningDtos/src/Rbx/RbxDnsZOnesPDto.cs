/*
 * Carries a set of DNS zones with their count, backup and zone-directory paths and a file-creation
 * flag, on top of the status fields from StatusPDto.
 */
using BRARENEX.Common.Constants;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxDnsZonesPDto : StatusPDto
    {
        public RbxDnsZonesPDto()
        {
            // DnsPath starts at /var/named; an object initializer runs after this constructor, so
            // it can replace this default.
            DnsPath = "/var/named";
        }

        public string BackupPath { get; set; }
        public string DnsPath { get; set; }
        public string TransectionName { get; set; }
        public int DnsZonesCount { get; set; } = 0;
        public bool CreateFile { get; set; } = true;
        public IList<RbxDnsZonePDto> ZonesList { get; set; }
    }
}
