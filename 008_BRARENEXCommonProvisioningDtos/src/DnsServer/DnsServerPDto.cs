/*
 * Carries the data for provisioning a DNS zone: the domain and host names, IP addresses, SOA
 * timing values, numeric flags and a list of record entries. DnsParameters covers two roles
 * depending on the constructor used. It can describe a zone record by name, value, type and
 * preference, or a DNS server connection by instance, IP, admin credentials, port and install
 * path. Sorting a list of DnsParameters through CompareTo orders entries by Type and then Name,
 * both descending.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.DnsServer
{
    public class DnsServerPDto : SimpleDnsAuthenticationSettings
    {
        public string DomainName { get; set; }
        public string IdnName { get; set; }
        public string HostName { get; set; }
        public string DnsPath { get; set; }
        public string SimpleDnsExePath { get; set; }
        public string DomainIpAddress { get; set; }
        public string PrimaryDnsServer { get; set; }
        public string SoaAdminEmail { get; set; }
        public string SecondaryDnsServers { get; set; }
        public string FullZone { get; set; }
        public string OldIpAddress { get; set; }
        public string NewIpAddress { get; set; }
        public string RecordType { get; set; }
        public string RecordName { get; set; }
        public string RecordValue { get; set; }
        public short ChangeIpFlag { get; set; } = 0;
        public short SkipZoneFileCreation { get; set; } = 0;
        public short ReloadZone { get; set; } = 0;
       public bool IpBased { get; set; } = true;
        public uint SoaSerial { get; set; } = 0;
        public uint SoaExpire { get; set; } = 0;
        public uint SoaRefresh { get; set; } = 0;
        public uint SoaRetry { get; set; } = 0;
        public uint SoaTtl { get; set; } = 0;
        public int RecordPriority { get; set; } = 0;

        public bool nameBased { get; set; } = true;

        /// <summary>
        /// Starts as null; nothing in this class creates the list, so callers must assign it before
        /// adding records.
        /// </summary>
        public IList<DnsParameters> RecordsCollection { get; set; }
    }

    public class DnsParameters : System.IComparable
    {
        public string Name { get; set; }
        /// <summary>
        /// Typed as object, so a record value can be any payload, and readers must know its
        /// concrete type.
        /// </summary>
        public object Value { get; set; }
        public string Preference { get; set; }
        public string Type { get; set; }

        public string InstanceName { get; set; }
        public string ServerIp { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }
        public string Port { get; set; }
        public string Weight { get; set; }
        public string HostName { get; set; }
        public string InstallPath { get; set; }
        public bool IsDuplicate { get; set; }
        public string Connectivity { get; set; }
        /// <summary>
        /// Server-connection form; it leaves the record fields Name, Value, Type and Preference
        /// null.
        /// </summary>
        public DnsParameters(string instanceName, string serverIp,
            string adminName, string adminPassword, string port,
            string installPath, string connectivity)
        {
            this.InstanceName = instanceName;
            this.ServerIp = serverIp;
            this.AdminName = adminName;
            this.AdminPassword = adminPassword;
            this.Port = port;
            this.InstallPath = installPath;
            this.Connectivity = connectivity;
        }
        public DnsParameters(string name, object value,string type,string preference)
        {
            this.Name = name;
            this.Value = value;
            this.Type = type;
            this.Preference = preference;
        }

        /// <summary>
        /// Same as the four-argument form but leaves Preference null.
        /// </summary>
        public DnsParameters(string name, object value,string type)
        {
            this.Name = name;
            this.Value = value;
            this.Type = type;
        }

        /// <summary>
        /// Leaves Type null, and such entries compare by Name alone against other entries whose
        /// Type is also null.
        /// </summary>
        public DnsParameters(string name, object value)
        {
            this.Name = name;
            this.Value = value;
         }
        public DnsParameters()
        { }
        public int CompareTo(object obj)
        {
            var dp = obj as DnsParameters;
            // The argument is compared against this instance, so order is descending: with
            // this.Type "A" and dp.Type "MX", the result is positive and "A" sorts after "MX".
            int i= string.Compare(dp.Type, this.Type);
            if (i == 0)
                return string.Compare(dp.Name, this.Name);

            return i;
        }
    }


}
