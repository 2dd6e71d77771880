/*
 * Describes one DNS record as plain strings, so preference, port and weight are not checked as
 * numbers here; IsDuplicate starts false.
 */
using BRARENEX.Common.Provisioning.Dtos;
using System;

namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    public class DnsParametersPDto
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Preference { get; set; }
        public string Type { get; set; }
        public string Port { get; set; }
        public string Weight { get; set; }
        public string HostName { get; set; }
        public bool IsDuplicate { get; set; } = false;
    }
}
