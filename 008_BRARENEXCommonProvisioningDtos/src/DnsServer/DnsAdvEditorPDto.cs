/*
 * Holds one zone's editable settings: host and address, SOA serial and timers, secondary servers
 * and its records, plus the server type and login fields it inherits.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    public class DnsAdvEditorPDto : SimpleDnsAuthenticationSettings
    {
        public string DnsPath { get; set; }
        /// <summary>
        /// Defaults to true on every new instance.
        /// </summary>
        public bool IpBased { get; set; } = true;
        public string DomainIpAddress { get; set; }
        public string HostName { get; set; }
        
        public string SoaAdminEmail { get; set; }
        public uint SoaSerial { get; set; }
        public uint SoaExpire { get; set; }
        
        public uint SoaRefresh { get; set; }
        public uint SoaRetry { get; set; }
        public uint SoaTtl { get; set; }
        public string IdnName { get; set; }
        public string SecondaryDnsServers { get; set; }
        public string DomainName { get; set; }
        public string SimpleDnsExePath { get; set; }
        /// <summary>
        /// Starts as an empty list, not null.
        /// </summary>
        public IList<DnsParametersPDto> RecordsCollection { get; set; } = new List<DnsParametersPDto>();
    }
}
