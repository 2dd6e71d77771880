// Stand-in for the PowerShell runtime: the servers' side. One setting (environment variable
// POWERSHELL_STANDIN_FOLDER, else appSettings key PowerShellStandInFolder, else the folder PowerShellStandIn
// beside this assembly) names a folder holding admins.txt (one line per host or tenant: name, admin user,
// password) and the state of each connection as <host or tenant>.json: per noun, the objects the cmdlets
// made. Every statement reads the file and writes it back when it changed, so the running program, a second
// call and the tests see the same state.
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Management.Automation.Remoting;
using System.Net;
using System.Security;
using System.Web.Script.Serialization;

namespace System.Management.Automation.Engine
{
    /// <summary>What a runspace talks to: a host (WSMan), a tenant (Connect- cmdlets), or this machine.</summary>
    internal sealed class Connection
    {
        public string Key;
        public PSCredential Credential;
    }

    internal static class Connections
    {
        public const string Local = "localhost";

        public static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("POWERSHELL_STANDIN_FOLDER");
                if (string.IsNullOrEmpty(folder))
                    folder = ConfigurationManager.AppSettings["PowerShellStandInFolder"];
                if (string.IsNullOrEmpty(folder))
                    folder = "PowerShellStandIn";
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            }
        }

        /// <summary>The admin user and password set for a host or tenant, or null.</summary>
        static string[] Admin(string key)
        {
            var file = Path.Combine(Folder, "admins.txt");
            if (!File.Exists(file))
                return null;
            return File.ReadAllLines(file)
                .Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries))
                .FirstOrDefault(p => p.Length == 3 && string.Equals(p[0], key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Checks the credential against the admin set for the host; where none is set for it, against the admin of
        /// the tenant the user name names (user@tenant), which then names the connection.
        /// </summary>
        public static Connection SignIn(string host, PSCredential credential)
        {
            var key = host;
            var admin = Admin(host);
            var user = credential?.UserName ?? string.Empty;
            if (admin == null && user.Contains("@"))
                admin = Admin(key = user.Substring(user.IndexOf('@') + 1));
            if (admin == null)
                throw new PSRemotingTransportException("Connecting to remote server " + host + " failed: the server name cannot be resolved.");
            var password = credential == null ? string.Empty : new NetworkCredential(string.Empty, credential.Password).Password;
            if (!string.Equals(user, admin[1], StringComparison.OrdinalIgnoreCase) || password != admin[2])
                throw new PSRemotingTransportException("Connecting to remote server " + host + " failed with the following error message : Access is denied.");
            return new Connection { Key = admin[0], Credential = credential };
        }
    }

    /// <summary>The objects of one connection, per noun; each object is a property bag.</summary>
    internal sealed class State
    {
        static readonly object Gate = new object();
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        readonly string file;
        readonly string loaded;
        public readonly Dictionary<string, List<Dictionary<string, object>>> Nouns;

        State(string file)
        {
            this.file = file;
            loaded = File.Exists(file) ? File.ReadAllText(file) : "{}";
            Nouns = new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);
            foreach (var noun in Json.Deserialize<Dictionary<string, object>>(loaded))
                Nouns[noun.Key] = ((IEnumerable)noun.Value).Cast<object>().Select(o => (Dictionary<string, object>)Values.FromJson(o)).ToList();
        }

        /// <summary>Runs the action on the connection's state under a lock, and writes the state back if it changed.</summary>
        public static T With<T>(string key, Func<State, T> action)
        {
            lock (Gate)
            {
                Directory.CreateDirectory(Connections.Folder);
                var name = string.Concat(key.Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_'));
                var state = new State(Path.Combine(Connections.Folder, name + ".json"));
                var result = action(state);
                var text = Json.Serialize(state.Nouns.Where(n => n.Value.Count > 0).ToDictionary(n => n.Key, n => n.Value));
                if (text != state.loaded)
                {
                    // Written aside and renamed over the old file, so that another process never reads half a file.
                    File.WriteAllText(state.file + ".tmp", text);
                    if (File.Exists(state.file)) File.Replace(state.file + ".tmp", state.file, null);
                    else File.Move(state.file + ".tmp", state.file);
                }
                return result;
            }
        }

        public List<Dictionary<string, object>> Table(string noun)
        {
            if (!Nouns.TryGetValue(noun, out var table))
                Nouns[noun] = table = new List<Dictionary<string, object>>();
            return table;
        }
    }

    /// <summary>Conversions between what scripts pass, what the state stores and what the callers read.</summary>
    internal static class Values
    {
        /// <summary>A value as the state keeps it: strings, numbers, booleans, lists and property bags.</summary>
        internal static object ToStored(object value)
        {
            switch (value)
            {
                case null: return null;
                case PSObject o when o.BaseObject is PSCustomObject:
                    var id = o.Properties["Identity"]?.Value;
                    return id != null ? ToStored(id) : o.ToString();
                case PSObject o: return ToStored(o.BaseObject);
                case string s: return s;
                case bool _: return value;
                case Enum e: return e.ToString();
                case SecureString _: return "System.Security.SecureString";
                case PSCredential c: return c.UserName;
                case IDictionary d:
                    var bag = NewBag();
                    foreach (DictionaryEntry e in d) bag[Convert.ToString(e.Key)] = ToStored(e.Value);
                    return bag;
                case IEnumerable list: return list.Cast<object>().Select(ToStored).ToList();
                default: return value.GetType().IsPrimitive || value is decimal ? value : (object)value.ToString();
            }
        }

        internal static object FromJson(object value)
        {
            switch (value)
            {
                case IDictionary<string, object> d:
                    var bag = NewBag();
                    foreach (var e in d) bag[e.Key] = FromJson(e.Value);
                    return bag;
                case string _: return value;
                case IEnumerable list: return list.Cast<object>().Select(FromJson).ToList();
                default: return value;
            }
        }

        internal static Dictionary<string, object> NewBag() => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A stored object as the caller reads it: a PSObject with one note property per stored property.</summary>
        internal static PSObject ToPSObject(Dictionary<string, object> bag)
        {
            var o = new PSObject();
            foreach (var p in bag)
                o.Properties.Add(new PSNoteProperty(p.Key, Copy(p.Value)));
            return o;
        }

        static object Copy(object value) =>
            value is List<object> list ? list.Select(Copy).ToArray() :
            value is Dictionary<string, object> bag ? ToPSObject(bag) : value;

        /// <summary>A value as PowerShell shows it: lists as {a, b}.</summary>
        internal static string Text(object value)
        {
            if (value == null) return string.Empty;
            if (value is string s) return s;
            if (value is PSObject o) return o.ToString();
            if (value is IEnumerable list && !(value is IDictionary)) return "{" + string.Join(", ", list.Cast<object>().Select(Text)) + "}";
            return Convert.ToString(value, Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>PowerShell's truth: false, 0, "", null and empty lists are false.</summary>
        internal static bool IsTrue(object value)
        {
            if (value is PSObject o && !(o.BaseObject is PSCustomObject)) value = o.BaseObject;
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Length > 0;
                case int i: return i != 0;
                case long l: return l != 0;
                case double d: return d != 0;
                case ICollection c: return c.Count > 0 && (c.Count > 1 || c.Cast<object>().Any(IsTrue));
                default: return true;
            }
        }

        internal static object Unwrap(object value) => value is PSObject o && !(o.BaseObject is PSCustomObject) ? o.BaseObject : value;

        /// <summary>A property of an object (PSObject, property bag or .NET object), or null.</summary>
        internal static object Property(object target, string name)
        {
            switch (target)
            {
                case null: return null;
                case PSObject o: return o.Properties[name]?.Value;
                case IDictionary d:
                    foreach (DictionaryEntry e in d)
                        if (string.Equals(Convert.ToString(e.Key), name, StringComparison.OrdinalIgnoreCase)) return e.Value;
                    return null;
                default:
                    var p = target.GetType().GetProperty(name, Reflection.BindingFlags.Public | Reflection.BindingFlags.Instance | Reflection.BindingFlags.IgnoreCase);
                    return p?.GetValue(target, null);
            }
        }
    }
}
