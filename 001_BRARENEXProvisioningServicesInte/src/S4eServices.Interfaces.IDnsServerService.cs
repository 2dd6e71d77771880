/*
 * Declares the WCF contract for DNS server management: connectivity checks, creating, editing,
 * reloading and deleting zones, mail and database entries, single records, secondary zones and
 * server restart. Most operations take DnsServerPDto as their single argument, so one DTO type
 * carries the server, zone and record data for them. Results are StatusPDto, or DnsResultPDto for
 * zone reads and existence checks.
 */
using System;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
namespace BRARENEX.Provisioning.Services.Interfaces
{
    [ServiceContract]
    public interface IDnsServerService
    {
        [OperationContract]
        StatusPDto CheckConnectivity(SimpleDnsAuthenticationSettings input);

        [OperationContract]
        StatusPDto CreateDnsZone(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto UpdateDnsZone(DnsAdvEditorPDto dnsManager);

        /// <summary>
        /// Returns DnsAdvEditorPDto, the same type UpdateDnsZone accepts, so a zone structure read
        /// here can be passed back for an update.
        /// </summary>
        [OperationContract]
        DnsAdvEditorPDto GetDnsZoneStructure(InputDnsPDto input);

        [OperationContract]
        DnsResultPDto GetDnsZone(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto CreateZoneFromText(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto DeleteDnsZone(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto CreateMailEntries(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto DeleteMailEntries(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto UpdateDnsRecord(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto CreateDbEntries(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto DeleteDbEntries(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto ChangeIp(DnsServerPDto dnsManager);

        /// <summary>
        /// Takes only a server type string rather than a DnsServerPDto, so no zone data travels
        /// with this call.
        /// </summary>
        [OperationContract]
        StatusPDto RestartServer(string dnsServerType);

        [OperationContract]
        StatusPDto ReloadZone(DnsServerPDto dnsManager);

        /// <summary>
        /// The existence checks answer with DnsResultPDto rather than StatusPDto.
        /// </summary>
        [OperationContract]
        DnsResultPDto DnsZoneExists(DnsServerPDto dnsManager);

        [OperationContract]
        DnsResultPDto DnsRecordExists(DnsServerPDto dnsManager);


        #region Single record

        [OperationContract]
        StatusPDto CreateGeneralRecord(DnsServerPDto dnsManager);

        #endregion

        [OperationContract]
        StatusPDto CreateSecondaryZone(DnsServerPDto dnsManager);

        [OperationContract]
        StatusPDto DeleteSecondaryZone(DnsServerPDto dnsManager);
    }
}
