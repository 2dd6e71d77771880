/*
 * Forwards each DNS request to the back end that DnsServerFactory.Create returns for a
 * DnsServerType string. The string is read from the input DTO, or passed directly for
 * RestartServer. A back end is requested for every call and not kept, the input goes to it whole,
 * and answers and exceptions pass back unchanged.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Dns;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// DNS zones and records: each operation goes to the back end DnsServerFactory gives for the DnsServerType
    /// of its input.
    /// </summary>
    public class DnsServerService : IDnsServerService
    {
        /// <summary>
        /// Connectivity is checked with SimpleDnsAuthenticationSettings, a different input type
        /// from the DnsServerPDto that most zone and record calls take.
        /// </summary>
        public StatusPDto CheckConnectivity(SimpleDnsAuthenticationSettings input)
        {
            return DnsServerFactory.Create(input.DnsServerType).CheckConnectivity(input);
        }

        public StatusPDto CreateDnsZone(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).CreateDnsZone(dnsManager);
        }

        /// <summary>
        /// Takes the DnsAdvEditorPDto type that GetDnsZoneStructure answers, so a structure read
        /// there can be edited and sent back through this call.
        /// </summary>
        public StatusPDto UpdateDnsZone(DnsAdvEditorPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).UpdateDnsZone(dnsManager);
        }

        public DnsAdvEditorPDto GetDnsZoneStructure(InputDnsPDto input)
        {
            return DnsServerFactory.Create(input.DnsServerType).GetDnsZoneStructure(input);
        }

        /// <summary>
        /// Answers DnsResultPDto, as DnsZoneExists and DnsRecordExists do, rather than StatusPDto.
        /// </summary>
        public DnsResultPDto GetDnsZone(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).GetDnsZone(dnsManager);
        }

        public StatusPDto CreateZoneFromText(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).CreateZoneFromText(dnsManager);
        }

        public StatusPDto DeleteDnsZone(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).DeleteDnsZone(dnsManager);
        }

        /// <summary>
        /// Mail entries, and database entries below, come in create and delete pairs, and each pair
        /// passes the whole DnsServerPDto.
        /// </summary>
        public StatusPDto CreateMailEntries(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).CreateMailEntries(dnsManager);
        }

        public StatusPDto DeleteMailEntries(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).DeleteMailEntries(dnsManager);
        }

        public StatusPDto UpdateDnsRecord(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).UpdateDnsRecord(dnsManager);
        }

        public StatusPDto CreateDbEntries(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).CreateDbEntries(dnsManager);
        }

        public StatusPDto DeleteDbEntries(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).DeleteDbEntries(dnsManager);
        }

        public StatusPDto ChangeIp(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).ChangeIp(dnsManager);
        }

        /// <summary>
        /// Only the server type is given. The back end's RestartServer takes no argument, so what
        /// is restarted is up to that back end alone.
        /// </summary>
        public StatusPDto RestartServer(string dnsServerType)
        {
            return DnsServerFactory.Create(dnsServerType).RestartServer();
        }

        public StatusPDto ReloadZone(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).ReloadZone(dnsManager);
        }

        public DnsResultPDto DnsZoneExists(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).DnsZoneExists(dnsManager);
        }

        public DnsResultPDto DnsRecordExists(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).DnsRecordExists(dnsManager);
        }

        public StatusPDto CreateGeneralRecord(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).CreateGeneralRecord(dnsManager);
        }

        /// <summary>
        /// Secondary zones have their own create and delete calls, which take the same
        /// DnsServerPDto.
        /// </summary>
        public StatusPDto CreateSecondaryZone(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).CreateSecondaryZone(dnsManager);
        }

        public StatusPDto DeleteSecondaryZone(DnsServerPDto dnsManager)
        {
            return DnsServerFactory.Create(dnsManager.DnsServerType).DeleteSecondaryZone(dnsManager);
        }
    }
}
