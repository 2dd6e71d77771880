using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;
using BRARENEX.Common.Logging;
using System.Net;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using Microsoft.CSharp.RuntimeBinder;

namespace BRARENEX.Worker.Dns
{
    /// <summary>
    /// Adapter for SimpleDnsV7 under DnsServerBase; every override here returns null, so callers
    /// must treat a null result as "no answer" rather than success or failure.
    /// </summary>
    public class SimpleDnsV7 : DnsServerBase
    {
        public SimpleDnsV7()
        {
        }

        /// <summary>
        /// Returns null instead of a status, so a caller that reads the result without a null check
        /// throws NullReferenceException.
        /// </summary>
        public override StatusPDto CheckConnectivity(SimpleDnsAuthenticationSettings input)
        {
            return null;
        }

        #region Dns Zones

        public override StatusPDto CreateDnsZone(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override DnsAdvEditorPDto GetDnsZoneStructure(InputDnsPDto input)
        {
            return null;
        }

        public override DnsResultPDto GetDnsZone(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto DeleteDnsZone(DnsServerPDto dnsManager)
        {
            return null;
        }

        #endregion

        #region Dns Entries

        public override StatusPDto UpdateDnsZone(DnsAdvEditorPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto CreateZoneFromText(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto CreateMailEntries(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto DeleteMailEntries(DnsServerPDto dnsManager)
        {
            return null;
        }

        /// <summary>
        /// Null here is not a "false"; callers cannot tell from it whether the zone exists.
        /// </summary>
        public override DnsResultPDto DnsZoneExists(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto CreateSecondaryZone(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto DeleteSecondaryZone(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto ChangeIp(DnsServerPDto dnsManager)
        {
            return null;
        }

        #endregion

        #region Private functions
        /// <summary>
        /// Never called in this class; it returns null, so any use of its result as an HttpClient
        /// fails.
        /// </summary>
        private System.Net.Http.HttpClient createClient(string apiKey, string user, string pass)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// No restart takes place; the null result gives no sign of that to the caller.
        /// </summary>
        public override StatusPDto RestartServer()
        {
            return null;
        }

        public override StatusPDto ReloadZone(DnsServerPDto dnsManager)
        {
            return null;
        }

        /// <summary>
        /// As with DnsZoneExists, null carries no yes-or-no answer about the record.
        /// </summary>
        public override DnsResultPDto DnsRecordExists(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto CreateGeneralRecord(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto UpdateDnsRecord(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto CreateDbEntries(DnsServerPDto dnsManager)
        {
            return null;
        }

        public override StatusPDto DeleteDbEntries(DnsServerPDto dnsManager)
        {
            return null;
        }

    }
}
