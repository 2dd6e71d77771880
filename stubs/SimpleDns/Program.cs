// Stand-in for the Simple DNS Plus HTTP API v2 (the DNS server SimpleDnsV7 of 011 talks to, which cannot be
// had here). It serves only the routes SimpleDnsV7 calls, on 127.0.0.1, with Basic authentication against the
// user of its app.config; zones and records live in memory and in a JSON file, so a restart keeps them.
// Routes: GET/POST v2/zones, DELETE v2/zones/{zone}, GET/PUT/PATCH v2/zones/{zone}/records,
// GET/PUT v2/zones/{zone}/zonefile, POST v2/zones/{zone}/reload, POST v2/server/restart.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace Stubs.SimpleDns
{
    public class Record
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public int TTL { get; set; }
        public string Data { get; set; }
    }

    public class PatchRecord : Record
    {
        public bool Remove { get; set; }
    }

    public class Zone
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string PrimaryServer { get; set; }
        public List<Record> Records { get; set; } = new List<Record>();
    }

    public static class Program
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        static Dictionary<string, Zone> zones = new Dictionary<string, Zone>();
        static string dataFile, auth;

        public static void Main(string[] args)
        {
            var s = ConfigurationManager.AppSettings;
            dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, s["DataFile"]);
            auth = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(s["User"] + ":" + s["Password"]));
            Load();
            var listener = new HttpListener();
            listener.Prefixes.Add(s["Prefix"]);
            listener.Start();
            Console.WriteLine("Simple DNS Plus stand-in listening on " + s["Prefix"]);
            while (true)
            {
                var ctx = listener.GetContext();
                int code; string body, type = "application/json";
                try
                {
                    if (ctx.Request.Headers["Authorization"] != auth)
                    {
                        ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Simple DNS Plus\"");
                        code = 401; body = "";
                    }
                    else
                    {
                        string input = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        code = Handle(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath.Trim('/'), input, out body, ref type);
                    }
                }
                catch (Exception ex)
                {
                    code = 400; body = ex.Message; type = "text/plain";
                }
                ctx.Response.StatusCode = code;
                ctx.Response.ContentType = type;
                var bytes = Encoding.UTF8.GetBytes(body ?? "");
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static int Handle(string method, string path, string input, out string body, ref string type)
        {
            body = "";
            var p = path.Split('/');
            // The route only reloads the zones from the data file in this stub; the real POST
            // v2/server/restart restarts the DNS server service.
            if (path == "v2/server/restart" && method == "POST") { Load(); return 200; }
            if (p.Length < 2 || p[0] != "v2" || p[1] != "zones") return 404;
            if (p.Length == 2 && method == "GET")
            {
                body = Json.Serialize(zones.Values.Select(z => new { z.Name, z.Type }));
                return 200;
            }
            if (p.Length == 2 && method == "POST")
            {
                var nz = Json.Deserialize<Zone>(input);
                if (string.IsNullOrEmpty(nz.Name)) return 400;
                nz.Name = Norm(nz.Name);
                if (zones.ContainsKey(nz.Name)) return 409;
                nz.Type = nz.Type ?? "Primary";
                nz.Records = nz.Records ?? new List<Record>();
                zones[nz.Name] = nz;
                Save();
                return 201;
            }
            Zone zone;
            if (!zones.TryGetValue(Norm(p[2]), out zone)) return 404;
            string sub = p.Length > 3 ? p[3] : "";
            switch (method + " " + sub)
            {
                case "DELETE ":
                    zones.Remove(zone.Name); Save(); return 200;
                case "GET records":
                    body = Json.Serialize(zone.Records); return 200;
                case "PUT records":
                    var all = Json.Deserialize<List<Record>>(input);
                    all.ForEach(r => Check(zone, r));
                    zone.Records = all; Save(); return 200;
                case "PATCH records":
                    var patch = Json.Deserialize<List<PatchRecord>>(input);
                    patch.ForEach(r => Check(zone, r));
                    foreach (var r in patch)
                    {
                        if (r.Remove)
                            zone.Records.RemoveAll(x => x.Name == r.Name && x.Type == r.Type && (r.Data == null || x.Data == r.Data));
                        else
                        {
                            zone.Records.RemoveAll(x => x.Name == r.Name && x.Type == r.Type && x.Data == r.Data);
                            zone.Records.Add(new Record { Name = r.Name, Type = r.Type, TTL = r.TTL, Data = r.Data });
                        }
                    }
                    Save(); return 200;
                case "GET zonefile":
                    body = Render(zone); type = "text/plain"; return 200;
                case "PUT zonefile":
                    zone.Records = Parse(zone.Name, input); Save(); return 200;
                case "POST reload":
                    var saved = Read();
                    if (saved.ContainsKey(zone.Name)) zone.Records = saved[zone.Name].Records;
                    return 200;
            }
            return 404;
        }

        static string Norm(string name) { return name.Trim().TrimEnd('.').ToLowerInvariant(); }

        static void Check(Zone zone, Record r)
        {
            r.Name = Norm(r.Name ?? "");
            r.Type = (r.Type ?? "").ToUpperInvariant();
            if (r.TTL <= 0) r.TTL = 3600;
            if (r.Name != zone.Name && !r.Name.EndsWith("." + zone.Name))
                throw new Exception("Record " + r.Name + " is not in zone " + zone.Name);
            if (r.Type == "") throw new Exception("Record " + r.Name + " has no type");
        }

        static Dictionary<string, Zone> Read()
        {
            return File.Exists(dataFile)
                ? Json.Deserialize<Dictionary<string, Zone>>(File.ReadAllText(dataFile))
                : new Dictionary<string, Zone>();
        }

        static void Load() { zones = Read(); }

        static void Save() { File.WriteAllText(dataFile, Json.Serialize(zones)); }

        // Positions of the domain names inside the data of a record type (written absolute in the zone file).
        static int[] NamePositions(string type)
        {
            switch (type)
            {
                case "NS": case "CNAME": case "PTR": return new[] { 0 };
                case "MX": return new[] { 1 };
                case "SOA": return new[] { 0, 1 };
                case "SRV": return new[] { 3 };
                default: return new int[0];
            }
        }

        static string Render(Zone zone)
        {
            var sb = new StringBuilder("$ORIGIN " + zone.Name + ".\n");
            foreach (var r in zone.Records)
            {
                var data = r.Data ?? "";
                var pos = NamePositions(r.Type);
                if (pos.Length > 0)
                {
                    var t = data.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var i in pos.Where(i => i < t.Length && !t[i].EndsWith("."))) t[i] += ".";
                    data = string.Join(" ", t);
                }
                sb.Append(r.Name + ". " + r.TTL + " IN " + r.Type + " " + data + "\n");
            }
            return sb.ToString();
        }

        // Master-file text (RFC 1035): $ORIGIN, $TTL, comments, parentheses, relative and blank owners.
        static List<Record> Parse(string zoneName, string text)
        {
            var list = new List<Record>();
            string origin = zoneName, owner = zoneName;
            int ttl = 3600;
            var tokens = new List<string>();
            bool blankOwner = false;
            int depth = 0;
            foreach (var raw in text.Replace("\r", "").Split('\n'))
            {
                if (depth == 0) blankOwner = raw.Length > 0 && char.IsWhiteSpace(raw[0]);
                foreach (var tok in Tokens(raw))
                {
                    if (tok == "(") depth++;
                    else if (tok == ")") depth--;
                    else tokens.Add(tok);
                }
                if (depth > 0 || tokens.Count == 0) continue;
                if (tokens[0] == "$ORIGIN") origin = Norm(tokens[1]);
                else if (tokens[0] == "$TTL") ttl = int.Parse(tokens[1]);
                else
                {
                    int i = 0;
                    if (!blankOwner) owner = Abs(tokens[i++], origin);
                    int recTtl = ttl;
                    for (int k = 0; k < 2 && i < tokens.Count - 1; k++)
                    {
                        if (tokens[i].All(char.IsDigit)) recTtl = int.Parse(tokens[i++]);
                        else if (tokens[i].ToUpperInvariant() == "IN") i++;
                    }
                    var type = tokens[i++].ToUpperInvariant();
                    var data = tokens.Skip(i).ToArray();
                    foreach (var n in NamePositions(type).Where(n => n < data.Length)) data[n] = Abs(data[n], origin);
                    var r = new Record { Name = owner, Type = type, TTL = recTtl, Data = string.Join(" ", data) };
                    Check(new Zone { Name = zoneName }, r);
                    list.Add(r);
                }
                tokens.Clear();
            }
            return list;
        }

        static string Abs(string name, string origin)
        {
            if (name == "@") return origin;
            return name.EndsWith(".") ? Norm(name) : Norm(name + "." + origin);
        }

        static IEnumerable<string> Tokens(string line)
        {
            var cur = new StringBuilder();
            bool quoted = false;
            foreach (var c in line)
            {
                if (c == '"') quoted = !quoted;
                if (!quoted && c == ';') break;
                if (!quoted && (char.IsWhiteSpace(c) || c == '(' || c == ')'))
                {
                    if (cur.Length > 0) { yield return cur.ToString(); cur.Clear(); }
                    if (c == '(' || c == ')') yield return c.ToString();
                }
                else cur.Append(c);
            }
            if (cur.Length > 0) yield return cur.ToString();
        }
    }
}
