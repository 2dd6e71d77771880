// Stand-in for the PowerShell runtime: the plain store behind the servers' cmdlets, per connection and noun.
// New-/Add- create an object from the parameters, keyed by its identity parameter; Get- returns all (filtered by
// the parameters stored objects carry) or the one named; Set-/Update-/Enable-/Disable-/Grant- merge into it
// (@{Add=...;Remove=...} changes a list); Remove- deletes it. Add-/Get-/Remove-...Member change the parent's
// Members list, ...Permission keeps entries of its own. Values a server derives come from Handlers/.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Management.Automation.Engine
{
    internal static class Generic
    {
        /// <summary>The parameters that name an object, in the order New- takes its key from.</summary>
        internal static readonly string[] IdentityNames =
        {
            "Identity", "Name", "Url", "UserPrincipalName", "Alias", "PrimarySmtpAddress", "DomainName", "LoginName",
            "SamAccountName", "EmailAddress", "ObjectId", "Id", "Guid"
        };

        /// <summary>Parameters that change how a cmdlet runs, not the object.</summary>
        static readonly HashSet<string> Common = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Confirm", "Force", "WhatIf", "ErrorAction", "WarningAction", "Verbose", "Debug", "DomainController",
            "ResultSize", "OutVariable", "ErrorVariable", "IgnoreDefaultScope", "ReadFromDomainController", "DetailedMode",
            "Detailed", "Limit", "All"
        };

        public static List<object> Run(Call call)
        {
            var verb = call.Verb.ToLowerInvariant();
            var known = new[] { "new", "add", "get", "set", "update", "enable", "disable", "grant", "remove" };
            // Any verb outside these nine, or a name with no hyphen, ends here with PowerShell's
            // "not recognized" message. It comes as an error record holding a RuntimeException,
            // not the CommandNotFoundException PowerShell raises.
            if (call.Noun.Length == 0 || !known.Contains(verb))
                return call.Error("The term '" + call.Name + "' is not recognized as the name of a cmdlet, function, script file, or operable program.", ErrorCategory.ObjectNotFound, call.Name);
            if (call.Input.Count > 0 && verb != "new" && verb != "get" && Identity(call) == null)
                return call.Input.SelectMany(i => Run(call.With("Identity", Values.Property(i, "Identity") ?? Values.Text(i)))).ToList();
            return call.WithState(state =>
            {
                if (call.Noun.Length > 6 && call.Noun.EndsWith("Member", StringComparison.OrdinalIgnoreCase))
                    return Members(call, state, verb);
                if (call.Noun.EndsWith("Permission", StringComparison.OrdinalIgnoreCase))
                    return Permissions(call, state, verb);
                var table = state.Table(call.Noun);
                if (verb == "new" || verb == "add")
                    return New(call, table);
                var id = Identity(call);
                if (verb == "get" && id == null)
                    return table.Where(r => Filters(call).All(f => !r.ContainsKey(f.Key) || Matches(r[f.Key], f.Value))).Select(r => (object)Values.ToPSObject(r)).ToList();
                if (id == null)
                    return call.Error(call.Name + ": the Identity parameter is missing.", ErrorCategory.InvalidArgument, null);
                var found = Find(table, id);
                if (found == null)
                    return NotFound(call, id);
                if (verb == "get")
                    return new List<object> { Values.ToPSObject(found) };
                if (verb == "remove")
                {
                    table.Remove(found);
                    foreach (var entries in state.Nouns.Where(n => n.Key.EndsWith("Permission", StringComparison.OrdinalIgnoreCase)))
                        entries.Value.RemoveAll(e => Find(new[] { found }, Values.Text(e["Identity"])) != null);
                }
                else
                {
                    Merge(found, Filters(call));
                    if ((verb == "enable" || verb == "disable") && !call.Has("Enabled"))
                        found["Enabled"] = verb == "enable";
                }
                return new List<object>();
            });
        }

        /// <summary>The identity the call names: -Identity, else the first positional argument.</summary>
        internal static string Identity(Call call)
        {
            var id = call["Identity"] ?? call.Positional.FirstOrDefault();
            return id == null ? null : Values.Text(Values.ToStored(id));
        }

        internal static List<object> NotFound(Call call, string id) =>
            call.Error("The operation couldn't be performed because object '" + id + "' couldn't be found on '" + call.ConnectionKey + "'.", ErrorCategory.ObjectNotFound, id);

        /// <summary>The object one of whose identity properties equals the value (case-insensitive), or null.</summary>
        internal static Dictionary<string, object> Find(IEnumerable<Dictionary<string, object>> table, string id) =>
            table.FirstOrDefault(r => IdentityNames.Any(n => r.TryGetValue(n, out var v) && v != null && string.Equals(Values.Text(v), id, StringComparison.OrdinalIgnoreCase)));

        /// <summary>The object of that identity in any noun of the connection (entries of ...Permission aside).</summary>
        internal static Dictionary<string, object> FindAny(State state, string id) =>
            Find(state.Nouns.Where(n => !n.Key.EndsWith("Permission", StringComparison.OrdinalIgnoreCase)).SelectMany(n => n.Value), id);

        static IEnumerable<KeyValuePair<string, object>> Filters(Call call) =>
            call.Parameters.Where(p => !Common.Contains(p.Key) && !string.Equals(p.Key, "Identity", StringComparison.OrdinalIgnoreCase));

        static bool Matches(object stored, object value)
        {
            var wanted = Values.ToStored(value);
            return stored is List<object> list && !(wanted is List<object>) ? list.Any(i => Interpreter.Equal(i, wanted)) : Interpreter.Equal(Values.Text(stored), Values.Text(wanted));
        }

        static List<object> New(Call call, List<Dictionary<string, object>> table)
        {
            var keyName = IdentityNames.FirstOrDefault(call.Has);
            var key = keyName != null ? Values.Text(Values.ToStored(call[keyName])) : call.Positional.Count > 0 ? Values.Text(call.Positional[0]) : null;
            if (string.IsNullOrEmpty(key))
                return call.Error(call.Name + ": a name or identity parameter is missing.", ErrorCategory.InvalidArgument, null);
            if (Find(table, key) != null)
                return call.Error("The object '" + key + "' already exists.", ErrorCategory.ResourceExists, key);
            var record = Values.NewBag();
            // Any parameter name is accepted and stored, whereas PowerShell's parameter binder
            // rejects a name the cmdlet does not define.
            foreach (var p in call.Parameters.Where(p => !Common.Contains(p.Key)))
                record[p.Key] = Values.ToStored(p.Value);
            if (keyName == null) record["Name"] = key;
            if (!record.ContainsKey("Identity")) record["Identity"] = key;
            if (!record.ContainsKey("Guid")) record["Guid"] = Guid.NewGuid().ToString();
            table.Add(record);
            return new List<object> { Values.ToPSObject(record) };
        }

        /// <summary>Sets each parameter; a hashtable of Add/Remove adds to and removes from the list the property holds.</summary>
        internal static void Merge(Dictionary<string, object> record, IEnumerable<KeyValuePair<string, object>> parameters)
        {
            foreach (var p in parameters)
            {
                var value = Values.Unwrap(p.Value);
                if (value is IDictionary change && change.Count > 0 && change.Keys.Cast<object>().All(k => new[] { "add", "remove" }.Contains(Convert.ToString(k).ToLowerInvariant())))
                {
                    record.TryGetValue(p.Key, out var old);
                    var list = old is List<object> l ? l : old == null ? new List<object>() : new List<object> { old };
                    foreach (DictionaryEntry e in change)
                        foreach (var item in AsList(Values.ToStored(e.Value)))
                        {
                            list.RemoveAll(i => Interpreter.Equal(i, item));
                            if (string.Equals(Convert.ToString(e.Key), "add", StringComparison.OrdinalIgnoreCase)) list.Add(item);
                        }
                    record[p.Key] = list;
                }
                else record[p.Key] = Values.ToStored(value);
            }
        }

        static List<object> AsList(object stored) => stored is List<object> l ? l : new List<object> { stored };

        /// <summary>Add-/Remove-/Get-XMember: the Members list of the X named by -Identity (else the first parameter).</summary>
        static List<object> Members(Call call, State state, string verb)
        {
            var named = Filters(call).ToList();
            var id = Identity(call) ?? (named.Count > 0 ? Values.Text(named[0].Value) : null);
            var parent = id == null ? null : Find(state.Table(call.Noun.Substring(0, call.Noun.Length - 6)), id);
            if (parent == null)
                return NotFound(call, id);
            parent.TryGetValue("Members", out var old);
            var members = old as List<object> ?? new List<object>();
            if (verb == "get")
                return members.Select(m => (object)Values.ToPSObject(FindAny(state, Values.Text(m)) ?? new Dictionary<string, object> { ["Name"] = m, ["Identity"] = m })).ToList();
            var member = call["Member"] ?? call["Members"] ?? named.Where(p => call["Identity"] != null || p.Key != named[0].Key).Select(p => p.Value).FirstOrDefault();
            if (member == null)
                return call.Error(call.Name + ": the Member parameter is missing.", ErrorCategory.InvalidArgument, id);
            foreach (var m in AsList(Values.ToStored(member)))
            {
                var present = members.Any(i => Interpreter.Equal(i, m));
                if (verb == "add" && present)
                    return call.Error("The recipient '" + m + "' is already a member of the group '" + id + "'.", ErrorCategory.ResourceExists, m);
                if (verb == "remove" && !present)
                    return call.Error("The recipient '" + m + "' isn't a member of the group '" + id + "'.", ErrorCategory.ObjectNotFound, m);
                if (verb == "add") members.Add(m);
                else if (verb == "remove") members.RemoveAll(i => Interpreter.Equal(i, m));
                else return call.Error("The term '" + call.Name + "' is not recognized.", ErrorCategory.ObjectNotFound, call.Name);
            }
            parent["Members"] = members;
            return new List<object>();
        }

        /// <summary>Add-/Get-/Remove-XPermission: entries (Identity, User, AccessRights...) of an object that exists.</summary>
        static List<object> Permissions(Call call, State state, string verb)
        {
            var id = Identity(call);
            if (id == null || FindAny(state, id) == null)
                return NotFound(call, id);
            var table = state.Table(call.Noun);
            var given = Filters(call).ToList();
            bool Selected(Dictionary<string, object> e) =>
                string.Equals(Values.Text(e["Identity"]), id, StringComparison.OrdinalIgnoreCase) &&
                given.All(g => e.TryGetValue(g.Key, out var v) && Matches(v, g.Value));
            if (verb == "get")
                return table.Where(Selected).Select(e => (object)Values.ToPSObject(e)).ToList();
            if (verb == "remove")
            {
                table.RemoveAll(Selected);
                return new List<object>();
            }
            var entry = Values.NewBag();
            entry["Identity"] = id;
            foreach (var g in given) entry[g.Key] = Values.ToStored(g.Value);
            if (!table.Any(Selected)) table.Add(entry);
            return new List<object> { Values.ToPSObject(entry) };
        }
    }
}
