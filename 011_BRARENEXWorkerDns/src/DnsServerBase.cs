using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;

namespace BRARENEX.Worker.Dns
{
    /// <summary>
    /// Shared contract for every DNS back end: the provisioning workers call only these members, so
    /// each back end must implement all of them, even those its server cannot support. Most
    /// operations report through a StatusPDto code rather than an exception. Code 1 is success and
    /// code 2 is a general failure. The other codes are not the same from method to method. In the
    /// summaries above, 5 means the zone already exists for CreateDnsZone and CreateSecondaryZone,
    /// but a failed save for UpdateDnsZone, DeleteDnsZone and DeleteSecondaryZone. Likewise, 3
    /// means a failed save for the create, mail, record, database and IP methods. Callers must read
    /// a code against the method that returned it, never against a single shared table.
    /// </summary>
    public abstract class DnsServerBase
    {
        /// <summary>
        /// This class never assigns this field, so each derived back end must set it before any
        /// member writes to the log.
        /// </summary>
        protected HcLogger _log;

        #region Connection

        /// <summary>
        ///     Check the connectivity of the DNS server
        /// </summary>
        /// <param name="input">Contain the settings of the connection</param>
        /// <returns>
        ///     Status return two code:
        ///     1 - Successfull connection.
        ///     2 - UnSuccessfull connection.
        /// </returns>
        public abstract StatusPDto CheckConnectivity(SimpleDnsAuthenticationSettings input);

        #endregion

        #region Zones

        /// <summary>
        ///     Create new zone on the DNS server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully create a new zone.
        ///     2 - Failed to create new zone with given parameters.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        ///     5 - The domain zone already exist on the server.
        /// </returns>
        public abstract StatusPDto CreateDnsZone(DnsServerPDto dnsManager);

        /// <summary>
        ///     Update DNS Zone on the server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully delete zone.
        ///     2 - Failed to delete zone with given parameters.
        ///     4 - The domain zone does not exist on the server.
        ///     5 - Fail to save zone on the DNS server - no files to save on the server.
        /// </returns>
        public abstract StatusPDto UpdateDnsZone(DnsAdvEditorPDto dnsManager);

        /// <summary>
        ///     Receives a request containing the data needed for pulling the DNS Zone
        /// </summary>
        /// <param name="input">Request of DNS information of the zone and the DNS Server</param>
        /// <returns>Requested Zone if it exists</returns>
        public abstract DnsAdvEditorPDto GetDnsZoneStructure(InputDnsPDto input);
        
        /// <summary>
        ///     Get DNS Zone from the DNS server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully delete zone.
        ///     2 - Failed to delete zone with given parameters.
        ///     4 - The domain zone does not exist on the server.
        ///     5 - Fail to save zone on the DNS server - no files to save on the server.
        /// </returns>
        public abstract DnsResultPDto GetDnsZone(DnsServerPDto dnsManager);

        /// <summary>
        ///     Create a new DNS Zone from text
        /// </summary>
        /// <param name="dnsManager">Contian the DNS zone info</param>
        /// <returns>Status of the request to create the zone</returns>
        public abstract StatusPDto CreateZoneFromText(DnsServerPDto dnsManager);

        /// <summary>
        ///     Delete DNS Zone from the DNS server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully delete zone.
        ///     2 - Failed to delete zone with given parameters.
        ///     4 - The domain zone does not exist on the server.
        ///     5 - Fail to save zone on the DNS server - no files to save on the server.
        /// </returns>
        public abstract StatusPDto DeleteDnsZone(DnsServerPDto dnsManager);
        
        /// <summary>
        ///     Create mail entries
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully create mail entries.
        ///     2 - Failed to create mail entries with given parameters.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        /// </returns>
        public abstract StatusPDto CreateMailEntries(DnsServerPDto dnsManager);

        /// <summary>
        ///     Delete all related mail entries in specific zone
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully delete entries.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        ///     2 - Failed to delete entries or the zone given.
        ///     4 - The specifix zone does not exist.
        /// </returns>
        public abstract StatusPDto DeleteMailEntries(DnsServerPDto dnsManager);

        /// <summary>
        ///     Create, Edit or Update a DNS Record
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully updated the DNS Record.
        ///     2 - Failed to update the record with given parameters.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        /// </returns>
        public abstract StatusPDto UpdateDnsRecord(DnsServerPDto dnsManager);

        /// <summary>
        ///     Create default entries of the Argo DNS Panel
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully create DNS entries.
        ///     2 - Failed to create the entries with given parameters or zone.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        /// </returns>
        public abstract StatusPDto CreateDbEntries(DnsServerPDto dnsManager);

        /// <summary>
        ///     Delete all entries that have FileServer names in the folder
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully delete entries.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        ///     2 - Failed to delete entries or the zone given.
        ///     4 - The specifix zone does not exist.
        /// </returns>
        public abstract StatusPDto DeleteDbEntries(DnsServerPDto dnsManager);

        /// <summary>
        ///     Update the DNS server ips to a new ip address
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully update the ip address of the server.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        ///     2 - Failed with the ip error.
        /// </returns>
        public abstract StatusPDto ChangeIp(DnsServerPDto dnsManager);

        /// <summary>
        ///     Restart the DNS server
        /// </summary>
        /// <returns>
        ///     Status return two code:
        ///     1 - Successfully restart the DNS server.
        ///     2 - Failed to restart the DNS server.
        /// </returns>
        public abstract StatusPDto RestartServer();

        /// <summary>
        ///     Reloads the zone of the DNS server
        /// </summary>
        /// <param name="dnsManager">Information of the DNS Server and Zone</param>
        /// <returns>Status Code of the reload</returns>
        public abstract StatusPDto ReloadZone(DnsServerPDto dnsManager);

        /// <summary>
        ///     Check if dns Zone exist on the server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        public abstract DnsResultPDto DnsZoneExists(DnsServerPDto dnsManager);

        /// <summary>
        ///     Check if A record exist on the server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        public abstract DnsResultPDto DnsRecordExists(DnsServerPDto dnsManager);

        /// <summary>
        ///     Create general DNS Record
        /// </summary>
        /// <param name="dnsManager">Contain the DNS server, DNS zone details, and DNS records info.</param>
        /// <returns>
        ///     Status return few code:
        ///     Status Code:
        ///     1 - Successfully create a new zone.
        ///     2 - Failed to create new zone with given parameters..
        /// </returns>
        public abstract StatusPDto CreateGeneralRecord(DnsServerPDto dnsManager);

        /// <summary>
        ///     Create new secondary zone on the DNS server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully create a new zone.
        ///     2 - Failed to create new zone with given parameters.
        ///     3 - Fail to save zone on the DNS server - no files to save on the server.
        ///     5 - The domain zone already exist on the server.
        /// </returns>
        public abstract StatusPDto CreateSecondaryZone(DnsServerPDto dnsManager);

        /// <summary>
        ///     Delete DNS Zone from the DNS server
        /// </summary>
        ///<param name="dnsManager">Include all DNS Server, information for connection.</param>
        /// <returns>
        ///     Status return few code:
        ///     1 - Successfully delete zone.
        ///     2 - Failed to delete zone with given parameters.
        ///     4 - The domain zone does not exist on the server.
        ///     5 - Fail to save zone on the DNS server - no files to save on the server.
        /// </returns>
        public abstract StatusPDto DeleteSecondaryZone(DnsServerPDto dnsManager);

        #endregion

        #region Domain

        /// <summary>
        ///     convert idn to punycode and set punycode to domain for DnsServerPDto
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void IdnToPunyCode(ref DnsServerPDto dnsManager)
        {
            dnsManager.IdnName = dnsManager.DomainName;
            dnsManager.DomainName = IdnToPunyCode(dnsManager.DomainName);
        }

        /// <summary>
        ///     convert idn to punycode
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string IdnToPunyCode(string domainName)
        {
            return string.IsNullOrEmpty(domainName) ? domainName : new IdnMapping().GetAscii(domainName);
        }

        #endregion
    }
}
