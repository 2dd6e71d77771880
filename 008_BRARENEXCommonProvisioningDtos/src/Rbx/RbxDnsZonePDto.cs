/*
 * Describes a DNS zone and its records, reusing DnsParametersPDto for each record.
 */
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxDnsZonePDto
    {
        public string DnsZoneName { get; set; }

        /// <summary>
        /// Both flags default to true unless set otherwise.
        /// </summary>
        public bool IsNameBased { get; set; } = true;

        public bool IsSimpleDns8 { get; set; } = true;

        public IList<DnsParametersPDto> RecordsCollection { get; set; }
    }
}
