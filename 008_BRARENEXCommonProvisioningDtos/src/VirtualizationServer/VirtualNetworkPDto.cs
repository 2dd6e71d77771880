/*
 * Network adapter settings. Enabled and IsLegacyNetwork both start as true.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualNetworkPDto
    {
        public bool Enabled { get; set; } = true;
        public bool IsLegacyNetwork { get; set; } = true;
        public string SwitchID { get; set; }
        /// <summary>
        /// Public fields with no initializer, so they are null until assigned.
        /// </summary>
        public List<VMIPAddressPDto> IPAddresses;
        public List<string> DNSServers;

    }
}
