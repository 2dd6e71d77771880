/*
 * Maps the DNS operations of DnsServerBase onto HTTP calls to a Simple DNS Plus API v2 server.
 * Most operations first turn the domain into punycode and build a path under zones/, often with a
 * list of record objects. They then go through send, which opens a Basic-authenticated HttpClient
 * for that one call, and answer, which turns any non-2xx response into ErrorCodeN, ErrorDesc and
 * ErrorDetails using codes chosen by the caller. Record edits go out as PATCH lists that mix new
 * records with removal entries flagged Remove; PUT replaces a zone's whole record list or zone
 * file. recordName and recordData build full names and MX/SRV data strings, and
 * GetDnsZoneStructure splits them back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using System.Net;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using Microsoft.CSharp.RuntimeBinder;

namespace BRARENEX.Worker.Dns
{
    /// <summary>
    /// Adapter for SimpleDnsV7 under DnsServerBase: every override calls the Simple DNS Plus HTTP API v2
    /// (ApiUrl, Basic authentication with UserId and UserPassword) and answers with the codes DnsServerBase
    /// documents; success leaves ErrorCode empty.
    /// </summary>
    public class SimpleDnsV7 : DnsServerBase
    {
        /// <summary>
        /// Appended to the server's ApiUrl in createClient, so every relative path below resolves
        /// under /v2/.
        /// </summary>
        private const string ApiVersion = "v2/";
        /// <summary>
        /// TTL in seconds used whenever the caller gives no positive TTL, and also as the SOA
        /// refresh default.
        /// </summary>
        private const int DefaultTtl = 3600;
        /// <summary>
        /// The limit is raised so that large record lists and zone listings are not rejected by the
        /// serializer's default length limit.
        /// </summary>
        private readonly JavaScriptSerializer _serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        public SimpleDnsV7()
        {
            // _log is used by answer and failed to record every failed call.
            _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.Dns);
        }

        public override StatusPDto CheckConnectivity(SimpleDnsAuthenticationSettings input)
        {
            var status = new StatusPDto();
            try
            {
                // GET zones works only as a probe. Because notFound and serverError are both 2,
                // every non-2xx answer gives ErrorCodeN 2.
                answer(send(input, "GET", "zones"), status, 2, 2);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        #region Dns Zones

        public override StatusPDto CreateDnsZone(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                // The ref overload converts DomainName in place, so every later use of
                // dnsManager.DomainName and domain sees the punycode form.
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                var res = send(dnsManager, "POST", "zones", new { Name = domain, Type = "Primary" });
                // Only a 409 gets its own code (5, zone already exists); 404 and 5xx give 2. The
                // records are sent only once the zone exists.
                if (!answer(res, status, 2, 2, 5))
                    return status;

                uint ttl = dnsManager.SoaTtl > 0 ? dnsManager.SoaTtl : DefaultTtl;
                var primary = dnsManager.PrimaryDnsServer ?? "ns1." + domain;
                var soa = string.Join(" ", primary, (dnsManager.SoaAdminEmail ?? "hostmaster." + domain).Replace('@', '.'),
                    dnsManager.SoaSerial > 0 ? dnsManager.SoaSerial : uint.Parse(DateTime.UtcNow.ToString("yyyyMMdd") + "01"),
                    dnsManager.SoaRefresh > 0 ? dnsManager.SoaRefresh : 3600, dnsManager.SoaRetry > 0 ? dnsManager.SoaRetry : 600,
                    dnsManager.SoaExpire > 0 ? dnsManager.SoaExpire : 1209600, ttl);
                var records = new List<object> { record(domain, "SOA", soa, ttl) };
                // The primary comes first, then the secondaries split on comma, semicolon or
                // space; "ns2.x, ns3.x" gives two more NS records. Duplicates are not removed.
                foreach (var ns in new[] { primary }.Concat((dnsManager.SecondaryDnsServers ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)))
                    records.Add(record(domain, "NS", ns, ttl));
                // The apex and www A records are added only when an IP is given.
                if (!string.IsNullOrEmpty(dnsManager.DomainIpAddress))
                {
                    records.Add(record(domain, "A", dnsManager.DomainIpAddress, ttl));
                    records.Add(record("www." + domain, "A", dnsManager.DomainIpAddress, ttl));
                }
                foreach (var p in dnsManager.RecordsCollection ?? new List<DnsParameters>())
                    records.Add(record(recordName(p.Name, domain), p.Type, recordData(p.Type, Convert.ToString(p.Value), p.Preference, p.Weight, p.Port), ttl));
                // The zone is created before this step, so a failure here leaves an empty zone
                // behind; it reports 3 for both 404 and 5xx.
                answer(send(dnsManager, "PATCH", recordsPath(domain), records), status, 3, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override DnsAdvEditorPDto GetDnsZoneStructure(InputDnsPDto input)
        {
            // IdnName keeps the caller's form and DomainName holds the punycode form used for the
            // request.
            var zone = new DnsAdvEditorPDto { DnsServerType = input.DnsServerType, ApiUrl = input.ApiUrl, UserId = input.UserId, UserPassword = input.UserPassword, IdnName = input.DomainName, DomainName = IdnToPunyCode(input.DomainName) };
            try
            {
                var res = send(input, "GET", recordsPath(zone.DomainName));
                if (!answer(res, zone, 4, 2))
                    return zone;
                foreach (var r in getRecords(res))
                {
                    string type = r["Type"], data = r["Data"];
                    var p = new DnsParametersPDto { Name = r["Name"], Type = type, Value = data };
                    // This reverses recordData. Only the exact type strings "MX" and "SRV" with
                    // the expected number of space-separated parts are split; any other record
                    // keeps the whole Data as Value.
                    var parts = data.Split(' ');
                    if (type == "MX" && parts.Length == 2)
                    {
                        p.Preference = parts[0];
                        p.Value = parts[1];
                    }
                    else if (type == "SRV" && parts.Length == 4)
                    {
                        p.Preference = parts[0];
                        p.Weight = parts[1];
                        p.Port = parts[2];
                        p.Value = parts[3];
                    }
                    zone.RecordsCollection.Add(p);
                }
            }
            catch (Exception ex) { failed(zone, ex); }
            return zone;
        }

        public override DnsResultPDto GetDnsZone(DnsServerPDto dnsManager)
        {
            var result = new DnsResultPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var res = send(dnsManager, "GET", "zones/" + Uri.EscapeDataString(dnsManager.DomainName) + "/zonefile");
                // On a 404 this gives ErrorCodeN 4 and Exists stays false. Only a 2xx answer sets
                // Exists and copies the raw zone file text.
                if (answer(res, result, 4, 2))
                {
                    result.Exists = true;
                    result.DnsZone = res.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex) { failed(result, ex); }
            return result;
        }

        public override StatusPDto DeleteDnsZone(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                // A 404 (no such zone) reports 4 and any other failure reports 2.
                answer(send(dnsManager, "DELETE", "zones/" + Uri.EscapeDataString(dnsManager.DomainName)), status, 4, 2);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        #endregion

        #region Dns Entries

        public override StatusPDto UpdateDnsZone(DnsAdvEditorPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                // The string overload leaves dnsManager.DomainName unchanged, so domain is the
                // only punycode copy.
                var domain = IdnToPunyCode(dnsManager.DomainName);
                // Every record gets the same TTL: SoaTtl when positive, else 3600.
                var records = dnsManager.RecordsCollection.Select(p => record(recordName(p.Name, domain), p.Type,
                    recordData(p.Type, p.Value, p.Preference, p.Weight, p.Port), dnsManager.SoaTtl > 0 ? dnsManager.SoaTtl : DefaultTtl)).ToList();
                // PUT replaces the zone's full record list with RecordsCollection, so records
                // missing from the collection are not kept. A 404 reports 4 and a 5xx reports 5.
                answer(send(dnsManager, "PUT", recordsPath(domain), records), status, 4, 5);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override StatusPDto CreateZoneFromText(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                // The zone file is uploaded only when creation succeeds. A null FullZone is sent
                // as an empty text/plain body, because send treats any string as zone text.
                if (answer(send(dnsManager, "POST", "zones", new { Name = domain, Type = "Primary" }), status, 2, 2, 5))
                    answer(send(dnsManager, "PUT", "zones/" + Uri.EscapeDataString(domain) + "/zonefile", dnsManager.FullZone ?? ""), status, 3, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override StatusPDto CreateMailEntries(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                // The MX preference defaults to 10, giving data like "10 mail.example.com" that
                // points at the mail A record in the same PATCH.
                var records = new List<object>
                {
                    record("mail." + domain, "A", dnsManager.DomainIpAddress, DefaultTtl),
                    record(domain, "MX", recordData("MX", "mail." + domain, (dnsManager.RecordPriority > 0 ? dnsManager.RecordPriority : 10).ToString(), null, null), DefaultTtl)
                };
                answer(send(dnsManager, "PATCH", recordsPath(domain), records), status, 2, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override StatusPDto DeleteMailEntries(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                // Both removal entries carry no Data and are matched only by name and type.
                var records = new[] { removal("mail." + domain, "A", null), removal(domain, "MX", null) };
                answer(send(dnsManager, "PATCH", recordsPath(domain), records), status, 4, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override DnsResultPDto DnsZoneExists(DnsServerPDto dnsManager)
        {
            var result = new DnsResultPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var res = send(dnsManager, "GET", "zones");
                if (answer(res, result, 2, 2))
                    result.Exists = getRecords(res).Any(z => string.Equals((string)z["Name"], dnsManager.DomainName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex) { failed(result, ex); }
            return result;
        }

        public override StatusPDto CreateSecondaryZone(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                // A 409 reports 5 (zone exists). Only the primary server address is sent; no
                // records are written.
                answer(send(dnsManager, "POST", "zones", new { Name = dnsManager.DomainName, Type = "Secondary", PrimaryServer = dnsManager.PrimaryDnsServer }), status, 2, 2, 5);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override StatusPDto DeleteSecondaryZone(DnsServerPDto dnsManager)
        {
            // A secondary zone is removed the same way as a primary one, through DELETE on
            // zones/{name}.
            return DeleteDnsZone(dnsManager);
        }

        public override StatusPDto ChangeIp(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var path = recordsPath(dnsManager.DomainName);
                var res = send(dnsManager, "GET", path);
                // The GET must succeed first, because the PATCH list is built from the records it
                // returns.
                if (!answer(res, status, 2, 2))
                    return status;
                var records = new List<object>();
                // Only A records whose Data exactly equals OldIpAddress are changed. If none
                // match, an empty list is still PATCHed.
                foreach (var r in getRecords(res).Where(r => r["Type"] == "A" && r["Data"] == dnsManager.OldIpAddress))
                {
                    // Each match becomes a removal of the old address followed by a new record
                    // with the same name and TTL.
                    records.Add(removal(r["Name"], "A", dnsManager.OldIpAddress));
                    records.Add(record(r["Name"], "A", dnsManager.NewIpAddress, (uint)r["TTL"]));
                }
                answer(send(dnsManager, "PATCH", path, records), status, 2, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        #endregion

        #region Private functions
        /// <summary>
        /// A client for the API at apiKey (the server's ApiUrl, e.g. http://127.0.0.1:8053) that sends the
        /// user and password with Basic authentication.
        /// </summary>
        private System.Net.Http.HttpClient createClient(string apiKey, string user, string pass)
        {
            var client = new HttpClient { BaseAddress = new Uri(apiKey.TrimEnd('/') + "/" + ApiVersion) };
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + pass)));
            return client;
        }

        /// <summary>
        /// Sends one request; a string body goes as zone file text, any other body as JSON.
        /// </summary>
        private HttpResponseMessage send(SimpleDnsAuthenticationSettings settings, string method, string path, object body = null)
        {
            // The client is disposed once the response returns. The response content has already
            // been buffered by the default completion option, so callers can still read it.
            using (var client = createClient(settings.ApiUrl, settings.UserId, settings.UserPassword))
            {
                // A null body sends no content (GET, DELETE and the POST actions such as reload).
                // A string goes as text/plain and any other object is serialized to JSON.
                var content = body == null ? null : body is string
                    ? new StringContent((string)body, Encoding.UTF8, "text/plain")
                    : new StringContent(_serializer.Serialize(body), Encoding.UTF8, "application/json");
                switch (method)
                {
                    case "GET": return client.GetAsync(path).Result;
                    case "POST": return client.PostAsync(path, content).Result;
                    case "PUT": return client.PutAsync(path, content).Result;
                    case "PATCH": return client.PatchAsync(path, content, CancellationToken.None).Result;
                    // Any method other than the four listed is sent as DELETE. Every call blocks
                    // on .Result.
                    default: return client.DeleteAsync(path).Result;
                }
            }
        }

        /// <summary>
        /// True on a 2xx answer; otherwise sets notFound for a 404, exists for a 409, serverError for a 5xx
        /// (the server could not save) and 2 for the rest (wrong user or password, rejected input).
        /// </summary>
        private bool answer(HttpResponseMessage res, StatusPDto status, int notFound, int serverError, int exists = 2)
        {
            if (res.IsSuccessStatusCode)
                return true;
            // Example for CreateDnsZone's first call, with notFound 2, serverError 2 and exists 5:
            // 409 gives 5, 503 gives 2, and 401 gives 2.
            status.ErrorCodeN = res.StatusCode == HttpStatusCode.NotFound ? notFound : res.StatusCode == HttpStatusCode.Conflict ? exists : (int)res.StatusCode >= 500 ? serverError : 2;
            status.ErrorDesc = (int)res.StatusCode + " " + res.ReasonPhrase;
            // The response body is kept as details next to the status line, e.g. "404 Not Found".
            status.ErrorDetails = res.Content.ReadAsStringAsync().Result;
            _log.Error(status.ToString());
            return false;
        }

        private void failed(StatusPDto status, Exception ex)
        {
            // Exceptions (network errors, JSON cast failures, a null ApiUrl) always give code 2,
            // with the message as the description.
            _log.LogError(ex.Message, ex.StackTrace);
            status.ErrorCodeN = 2;
            status.ErrorDesc = ex.Message;
        }

        private IEnumerable<dynamic> getRecords(HttpResponseMessage res)
        {
            // The body must be a JSON array; each element is a dictionary read by key through
            // dynamic. Any other shape fails the cast, and the calling operation's catch reports
            // it as code 2.
            return ((object[])_serializer.DeserializeObject(res.Content.ReadAsStringAsync().Result)).Cast<dynamic>();
        }

        private static string recordsPath(string domain)
        {
            // The domain is escaped as one path segment, e.g. "zones/example.com/records".
            return "zones/" + Uri.EscapeDataString(domain) + "/records";
        }

        private static object record(string name, string type, string data, uint ttl)
        {
            // These property names become the JSON keys of each record sent to the API.
            return new { Name = name, Type = type, TTL = ttl, Data = data };
        }

        private static object removal(string name, string type, string data)
        {
            // Remove = true marks the entry as a deletion within a PATCH list. A null Data leaves
            // the match to name and type.
            return new { Name = name, Type = type, Data = data, Remove = true };
        }

        /// <summary>
        /// A name relative to the zone (or "@") becomes the full name; IDN labels become punycode.
        /// </summary>
        private static string recordName(string name, string domain)
        {
            if (string.IsNullOrEmpty(name) || name == "@")
                return domain;
            name = IdnToPunyCode(name.TrimEnd('.'));
            return name == domain || name.EndsWith("." + domain) ? name : name + "." + domain;
        }

        private static string recordData(string type, string value, string preference, string weight, string port)
        {
            // The type is compared case-insensitively here, so "mx" is also folded. For other
            // types preference, weight and port are ignored.
            switch ((type ?? "").ToUpperInvariant())
            {
                case "MX": return string.IsNullOrEmpty(preference) ? value : preference + " " + value;
                // A null part joins as an empty string, so the data stays four fields long, like
                // "10 5 5060 sip.example.com".
                case "SRV": return string.Join(" ", preference, weight, port, value);
                default: return value;
            }
        }

        #endregion

        /// <summary>
        /// Restarts the server at the program's SimpleDnsApiUrl (appSettings), with SimpleDnsUserId and
        /// SimpleDnsUserPassword.
        /// </summary>
        public override StatusPDto RestartServer()
        {
            var status = new StatusPDto();
            try
            {
                // If a key is missing, ApiUrl is null and createClient throws; the catch then
                // reports code 2.
                var settings = new SimpleDnsAuthenticationSettings
                {
                    ApiUrl = ConfigurationManager.AppSettings["SimpleDnsApiUrl"],
                    UserId = ConfigurationManager.AppSettings["SimpleDnsUserId"],
                    UserPassword = ConfigurationManager.AppSettings["SimpleDnsUserPassword"]
                };
                // Both 404 and 5xx report 2.
                answer(send(settings, "POST", "server/restart"), status, 2, 2);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override StatusPDto ReloadZone(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                // A missing zone reports 4.
                answer(send(dnsManager, "POST", "zones/" + Uri.EscapeDataString(dnsManager.DomainName) + "/reload"), status, 4, 2);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        /// <summary>
        /// Exists is true when the zone holds a record of RecordType named RecordName (with RecordValue as
        /// its data when one is given).
        /// </summary>
        public override DnsResultPDto DnsRecordExists(DnsServerPDto dnsManager)
        {
            var result = new DnsResultPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var res = send(dnsManager, "GET", recordsPath(dnsManager.DomainName));
                // The record name is made absolute the same way as when records are written, so it
                // can be compared with the absolute names the API returns.
                var name = recordName(dnsManager.RecordName, dnsManager.DomainName);
                if (answer(res, result, 4, 2))
                    result.Exists = getRecords(res).Any(r => r["Name"] == name
                        && string.Equals((string)r["Type"], dnsManager.RecordType, StringComparison.OrdinalIgnoreCase)
                        && (string.IsNullOrEmpty(dnsManager.RecordValue) || r["Data"] == dnsManager.RecordValue));
            }
            catch (Exception ex) { failed(result, ex); }
            return result;
        }

        public override StatusPDto CreateGeneralRecord(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                // The priority is used only when positive, and only an MX type folds it into the
                // data.
                var data = recordData(dnsManager.RecordType, dnsManager.RecordValue, dnsManager.RecordPriority > 0 ? dnsManager.RecordPriority.ToString() : null, null, null);
                var records = new[] { record(recordName(dnsManager.RecordName, domain), dnsManager.RecordType, data, DefaultTtl) };
                // Both 404 and 5xx report 2, so a missing zone cannot be told apart from other
                // failures here.
                answer(send(dnsManager, "PATCH", recordsPath(domain), records), status, 2, 2);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        /// <summary>
        /// Replaces the records of RecordType named RecordName with one holding RecordValue.
        /// </summary>
        public override StatusPDto UpdateDnsRecord(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                var name = recordName(dnsManager.RecordName, domain);
                var data = recordData(dnsManager.RecordType, dnsManager.RecordValue, dnsManager.RecordPriority > 0 ? dnsManager.RecordPriority.ToString() : null, null, null);
                // The removal comes before the new record in the same PATCH, so all records of
                // that name and type are replaced by this one.
                var records = new[] { removal(name, dnsManager.RecordType, null), record(name, dnsManager.RecordType, data, DefaultTtl) };
                answer(send(dnsManager, "PATCH", recordsPath(domain), records), status, 2, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        /// <summary>
        /// The database host: an A record named HostName (default "mysql") in the zone, at DomainIpAddress.
        /// </summary>
        public override StatusPDto CreateDbEntries(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                // HostName is used when set and Providers.MySql otherwise, then made absolute
                // under the zone.
                var records = new[] { record(recordName(dnsManager.HostName ?? Providers.MySql, domain), "A", dnsManager.DomainIpAddress, DefaultTtl) };
                answer(send(dnsManager, "PATCH", recordsPath(domain), records), status, 2, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

        public override StatusPDto DeleteDbEntries(DnsServerPDto dnsManager)
        {
            var status = new StatusPDto();
            try
            {
                IdnToPunyCode(ref dnsManager);
                var domain = dnsManager.DomainName;
                // The name is resolved the same way as in CreateDbEntries, so both methods target
                // the same host.
                var records = new[] { removal(recordName(dnsManager.HostName ?? Providers.MySql, domain), "A", null) };
                // A missing zone reports 4 and a 5xx reports 3.
                answer(send(dnsManager, "PATCH", recordsPath(domain), records), status, 4, 3);
            }
            catch (Exception ex) { failed(status, ex); }
            return status;
        }

    }
}
