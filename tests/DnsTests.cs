using System;
using System.Globalization;
using System.Net;
using System.ServiceModel;
using System.Text;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The DNS job over SOAP against the running program and the Simple DNS Plus stand-in (.ci/services/30-simpledns.sh).
    /// </summary>
    [Collection("program")]
    public class DnsTests
    {
        const string Api = "http://127.0.0.1:8053";
        readonly IDnsServerService dns;

        public DnsTests(ProgramFixture fixture) => dns = fixture.Host.Open<IDnsServerService>("DnsServerService");

        /// <summary>
        /// The password parameter lets a test send a wrong one while the rest of the request stays
        /// valid.
        /// </summary>
        static DnsServerPDto Zone(string name, string password = "simpledns")
        {
            return new DnsServerPDto { DnsServerType = "SIMPLEDNS", ApiUrl = Api, UserId = "admin", UserPassword = password, DomainName = name, DomainIpAddress = "127.0.0.10" };
        }

        static string NewName() { return "z" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".test"; }

        /// <summary>
        /// Sends a GET for a path under /v2/ with Basic authentication and returns the body as
        /// UTF-8 text; tests match substrings of that text instead of parsing it.
        /// </summary>
        static string StandIn(string path)
        {
            using (var c = new WebClient { Encoding = Encoding.UTF8 })
            {
                c.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:simpledns"));
                return c.DownloadString(Api + "/v2/" + path);
            }
        }

        [Fact]
        public void ZoneWithMailAndDatabaseRecordsIsMadeChangedAndDeleted()
        {
            var name = NewName();
            Assert.True(dns.CreateDnsZone(Zone(name)).IsSuccess);
            // Mail and database entries are added to the zone just made; the reads below expect an
            // MX of preference 10 pointing at mail.<zone> and an A record mysql.<zone> at the
            // zone's address.
            Assert.True(dns.CreateMailEntries(Zone(name)).IsSuccess);
            Assert.True(dns.CreateDbEntries(Zone(name)).IsSuccess);

            var zone = dns.GetDnsZoneStructure(new InputDnsPDto { DnsServerType = "SIMPLEDNS", ApiUrl = Api, UserId = "admin", UserPassword = "simpledns", DomainName = name });
            Assert.True(zone.IsSuccess, zone.ErrorDesc);
            Assert.Contains(zone.RecordsCollection, r => r.Type == "MX" && r.Preference == "10" && r.Value == "mail." + name);
            Assert.Contains(zone.RecordsCollection, r => r.Type == "A" && r.Name == "mysql." + name && r.Value == "127.0.0.10");

            var change = Zone(name);
            change.OldIpAddress = "127.0.0.10";
            change.NewIpAddress = "127.0.0.20";
            Assert.True(dns.ChangeIp(change).IsSuccess);
            var records = StandIn("zones/" + name + "/records");
            Assert.DoesNotContain("127.0.0.10", records);
            // The JSON is matched character for character, so the field order and the TTL of 3600
            // in the API's output must match exactly.
            Assert.Contains("{\"Name\":\"www." + name + "\",\"Type\":\"A\",\"TTL\":3600,\"Data\":\"127.0.0.20\"}", records);
            // GetDnsZone returns zone-file text; newlines frame the MX line, so it must be a whole
            // line with fully qualified, dot-ended names.
            Assert.Contains("\n" + name + ". 3600 IN MX 10 mail." + name + ".\n", dns.GetDnsZone(Zone(name)).DnsZone);

            Assert.True(dns.DeleteDnsZone(Zone(name)).IsSuccess);
            Assert.False(dns.DnsZoneExists(Zone(name)).Exists);
            Assert.DoesNotContain(name, StandIn("zones"));
        }

        [Fact]
        public void ZoneAndRecordRules()
        {
            var name = NewName();
            Assert.True(dns.CreateDnsZone(Zone(name)).IsSuccess);
            // Creating the same zone again gives error code "5", a wrong password gives "2", and
            // deleting an already deleted zone gives "4" further down.
            Assert.Equal("5", dns.CreateDnsZone(Zone(name)).ErrorCode);
            Assert.Equal("2", dns.CreateMailEntries(Zone(name, "wrong")).ErrorCode);

            var record = Zone(name);
            record.RecordType = "A";
            record.RecordName = "www";
            // A zone made by CreateDnsZone already holds an A record for www but none for ftp.
            Assert.True(dns.DnsRecordExists(record).Exists);
            record.RecordName = "ftp";
            Assert.False(dns.DnsRecordExists(record).Exists);
            Assert.True(dns.DeleteDnsZone(Zone(name)).IsSuccess);
            Assert.Equal("4", dns.DeleteDnsZone(Zone(name)).ErrorCode);

            // A zone name with a non-ASCII letter is stored in the form IdnMapping.GetAscii gives,
            // yet it is still found and deleted by its Unicode name.
            var idn = "bücher-" + name;
            Assert.True(dns.CreateDnsZone(Zone(idn)).IsSuccess);
            Assert.Contains("\"Name\":\"" + new IdnMapping().GetAscii(idn) + "\"", StandIn("zones"));
            Assert.True(dns.DnsZoneExists(Zone(idn)).Exists);
            Assert.True(dns.DeleteDnsZone(Zone(idn)).IsSuccess);

            var text = Zone(NewName());
            // Record www has no TTL of its own, so it reads back with the $TTL of 600, under the
            // name taken from DomainName.
            text.FullZone = "$TTL 600\n@ IN SOA ns1 hostmaster ( 7 3600 600 86400 600 )\n  IN NS ns1\nwww IN A 127.0.0.30\n";
            Assert.True(dns.CreateZoneFromText(text).IsSuccess);
            Assert.Contains("www." + text.DomainName + ". 600 IN A 127.0.0.30", dns.GetDnsZone(text).DnsZone);
            Assert.True(dns.DeleteDnsZone(text).IsSuccess);

            Assert.True(dns.RestartServer("SIMPLEDNS").IsSuccess);
            // Only SIMPLEDNS can be restarted; another server type comes back as a SOAP fault, and
            // ThrowsAny also accepts subclasses of FaultException.
            Assert.ThrowsAny<FaultException>(() => dns.RestartServer("MSDNS"));
        }
    }
}
