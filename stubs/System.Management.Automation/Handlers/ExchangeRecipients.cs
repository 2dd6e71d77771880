// Stand-in for the PowerShell runtime: what an Exchange server derives for dynamic distribution groups, mail
// contacts and public folders, on top of the generic store and Handlers/Exchange.cs.
// - New-/Set-DynamicDistributionGroup derive the group's RecipientFilter from IncludedRecipients and the Conditional*
//   parameters; Get-Recipient -RecipientPreviewFilter evaluates such a filter (-and, -or, -not, -eq, -ne, -like,
//   -notlike) over the stored recipients of the OU, which is how a dynamic group's members are read.
// - New-DynamicDistributionGroup and New-MailContact give the recipient its primary address (the one given, else
//   alias@ the first accepted domain, for a contact its external address) and refuse an address in use;
//   Get-/Set-Contact are the contact side of a mail contact.
// - New-PublicFolder keeps a folder under its path (\Parent\Name; the parent must exist); Get-PublicFolder -Recurse
//   and Remove-PublicFolder take the folders under it too; Enable-/Disable-MailPublicFolder add and drop the folder's
//   recipient with its derived address.
// - Set-MailContact, Set-DynamicDistributionGroup and Set-MailPublicFolder -PrimarySmtpAddress work as Set-Mailbox.
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Engine;
using System.Text.RegularExpressions;

namespace System.Management.Automation.Handlers
{
    internal static partial class Exchange
    {
        /// <summary>The filter clause of each IncludedRecipients value; AllRecipients has none.</summary>
        static readonly Dictionary<string, string> IncludedFilters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["MailboxUsers"] = "(RecipientType -eq 'UserMailbox')", ["MailContacts"] = "(RecipientType -eq 'MailContact')",
            ["MailGroups"] = "(RecipientType -eq 'MailUniversalDistributionGroup')", ["MailUsers"] = "(RecipientType -eq 'MailUser')",
            ["Resources"] = "((RecipientTypeDetails -eq 'RoomMailbox') -or (RecipientTypeDetails -eq 'EquipmentMailbox'))"
        };

        /// <summary>The texts of a parameter or stored value: its items, or its comma-separated parts.</summary>
        static List<string> Texts(object value)
        {
            var stored = Values.ToStored(value);
            return stored is List<object> list ? list.Select(Values.Text).Where(t => t.Length > 0).ToList()
                : stored == null ? new List<string>() : Values.Text(stored).Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
        }

        /// <summary>The OPATH filter of a dynamic group: its recipient types, and each condition one of its values.</summary>
        static string DerivedFilter(Dictionary<string, object> group)
        {
            var parts = new List<string>();
            var types = Texts(group.TryGetValue("IncludedRecipients", out var included) ? included : null);
            if (types.Count > 0 && types.All(IncludedFilters.ContainsKey))
                parts.Add("(" + string.Join(" -or ", types.Select(t => IncludedFilters[t])) + ")");
            foreach (var condition in group.Where(p => p.Key.StartsWith("Conditional", StringComparison.OrdinalIgnoreCase)).OrderBy(p => p.Key))
            {
                var values = Texts(condition.Value);
                if (values.Count > 0)
                    parts.Add("(" + string.Join(" -or ", values.Select(v => "(" + condition.Key.Substring(11) + " -eq '" + v.Replace("'", "''") + "')")) + ")");
            }
            // The filter built here holds only the recipient-type and condition clauses; Exchange
            // also adds clauses to a precanned filter that keep system mailboxes and similar
            // system objects out.
            return parts.Count == 0 ? "(RecipientType -like '*')" : string.Join(" -and ", parts);
        }

        /// <summary>alias@ the first accepted domain, else @ the domain of the server.</summary>
        static string DomainAddress(Call call, State state, string alias)
        {
            var host = call.ConnectionKey;
            // The first accepted domain with a name gives the address here. Exchange takes the
            // address from the email address policy, which by default uses the accepted domain
            // marked as default.
            return alias + "@" + (state.Table("AcceptedDomain").Select(d => Value(d, "DomainName")).FirstOrDefault(d => d != null)
                ?? (host.Contains(".") ? host.Substring(host.IndexOf('.') + 1) : host));
        }

        static List<object> InUse(Call call, string address) =>
            call.Error("The proxy address \"SMTP:" + address + "\" is already being used by another recipient.", ErrorCategory.ResourceExists, address);

        [CmdletHandler("New-DynamicDistributionGroup", "New-MailContact")]
        static IEnumerable<object> NewRecipient(Call call)
        {
            var name = Param(call, "Name");
            var alias = Param(call, "Alias") ?? name;
            var contact = call.Noun.Equals("MailContact", StringComparison.OrdinalIgnoreCase);
            var external = contact && call["ExternalEmailAddress"] != null ? Address(Param(call, "ExternalEmailAddress")) : null;
            var primary = Param(call, "PrimarySmtpAddress") ?? external;
            var used = call.WithState(state =>
            {
                primary = primary ?? DomainAddress(call, state, alias);
                return new[] { primary, external }.FirstOrDefault(a => a != null && FindRecipient(state, a, out _) != null);
            });
            if (used != null)
                return InUse(call, used);
            var recipient = call.With("PrimarySmtpAddress", primary);
            recipient.Parameters["Alias"] = alias;
            recipient.Parameters["EmailAddresses"] = new List<object> { "SMTP:" + primary };
            if (!recipient.Has("DisplayName"))
                recipient.Parameters["DisplayName"] = name;
            var ou = Param(call, "OrganizationalUnit");
            recipient.Parameters["DistinguishedName"] = "CN=" + name + (ou == null ? string.Empty : "," + ou);
            if (!contact)
            {
                if (!recipient.Has("RecipientContainer") && ou != null)
                    recipient.Parameters["RecipientContainer"] = ou;
                recipient.Parameters["RecipientFilter"] = Param(call, "RecipientFilter") ?? DerivedFilter(recipient.Parameters);
            }
            return recipient.Generic();
        }

        [CmdletHandler("Set-MailContact", "Set-MailPublicFolder", "Set-DynamicDistributionGroup")]
        static IEnumerable<object> SetRecipient(Call call)
        {
            var result = SetMailbox(call).ToList();
            // New rules give a dynamic group the filter they derive; a filter given as text takes their place.
            if (call.Noun.Equals("DynamicDistributionGroup", StringComparison.OrdinalIgnoreCase) && !call.Has("RecipientFilter")
                && call.Parameters.Keys.Any(k => k.StartsWith("Conditional", StringComparison.OrdinalIgnoreCase) || k.Equals("IncludedRecipients", StringComparison.OrdinalIgnoreCase)))
                call.WithState(state =>
                {
                    var group = Generic.Find(state.Table(call.Noun), Generic.Identity(call));
                    if (group != null)
                        group["RecipientFilter"] = DerivedFilter(group);
                    return 0;
                });
            return result;
        }

        /// <summary>Get-Recipient -RecipientPreviewFilter: the recipients (of the OU when one is named) that the filter selects.</summary>
        static List<object> PreviewRecipients(Call call)
        {
            var filter = Param(call, "RecipientPreviewFilter");
            var ou = Param(call, "OrganizationalUnit");
            try
            {
                return call.WithState(state => RecipientNouns.Keys.SelectMany(noun => state.Table(noun)
                    .Where(r => ou == null || string.Equals(Value(r, "OrganizationalUnit"), ou, StringComparison.OrdinalIgnoreCase))
                    .Where(r => Opath.Selects(filter, name => name.Equals("RecipientType", StringComparison.OrdinalIgnoreCase) && Value(r, name) == null ? RecipientNouns[noun] : Value(r, name)))
                    .Select(r => Recipient(r, noun))).ToList());
            }
            catch (FormatException e)
            {
                return call.Error("The filter \"" + filter + "\" is not valid: " + e.Message, ErrorCategory.InvalidArgument, filter);
            }
        }

        /// <summary>The OPATH filters a dynamic group holds: ( ), -and, -or, -not, and Property -eq/-ne/-like/-notlike 'value'.</summary>
        sealed class Opath
        {
            readonly List<string> tokens;
            readonly Func<string, string> property;
            int at;

            Opath(string filter, Func<string, string> property)
            {
                tokens = Regex.Matches(filter ?? string.Empty, @"\(|\)|'(?:[^']|'')*'|""[^""]*""|[^\s()]+").Cast<Match>().Select(m => m.Value).ToList();
                this.property = property;
            }

            internal static bool Selects(string filter, Func<string, string> property)
            {
                var parser = new Opath(filter, property);
                var selected = parser.Or();
                if (parser.at != parser.tokens.Count)
                    throw new FormatException("unexpected '" + parser.tokens[parser.at] + "'");
                return selected;
            }

            string Next() => at < tokens.Count ? tokens[at++] : throw new FormatException("the filter ends too early");

            bool Is(string token)
            {
                if (at >= tokens.Count || !tokens[at].Equals(token, StringComparison.OrdinalIgnoreCase))
                    return false;
                at++;
                return true;
            }

            bool Or()
            {
                var selected = And();
                while (Is("-or"))
                    selected = And() | selected;
                return selected;
            }

            bool And()
            {
                var selected = Term();
                while (Is("-and"))
                    selected = Term() & selected;
                return selected;
            }

            bool Term()
            {
                if (Is("-not"))
                    return !Term();
                if (Is("("))
                {
                    var selected = Or();
                    if (!Is(")"))
                        throw new FormatException("a ')' is missing");
                    return selected;
                }
                var actual = property(Next()) ?? string.Empty;
                var op = Next().ToLowerInvariant();
                var literal = Next();
                var wanted = literal.StartsWith("'") ? literal.Substring(1, literal.Length - 2).Replace("''", "'")
                    : literal.StartsWith("\"") ? literal.Substring(1, literal.Length - 2) : literal == "$null" ? string.Empty : literal.TrimStart('$');
                var like = Regex.IsMatch(actual, "^" + Regex.Escape(wanted).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                switch (op)
                {
                    case "-eq": return string.Equals(actual, wanted, StringComparison.OrdinalIgnoreCase);
                    case "-ne": return !string.Equals(actual, wanted, StringComparison.OrdinalIgnoreCase);
                    case "-like": return like;
                    case "-notlike": return !like;
                }
                // Exchange's OPATH also has comparison operators such as -gt and -lt. Here those,
                // and any operator not handled above, end the filter with this error.
                throw new FormatException("the operator '" + op + "' is not supported");
            }
        }

        [CmdletHandler("Get-Contact", "Set-Contact")]
        static IEnumerable<object> Contact(Call call)
        {
            // The contact's general properties are kept on its mail contact.
            var contact = call.With("Identity", Generic.Identity(call));
            contact.Name = call.Verb + "-MailContact";
            return contact.Generic();
        }

        static string ParentPath(string path) => path.LastIndexOf('\\') <= 0 ? "\\" : path.Substring(0, path.LastIndexOf('\\'));

        static bool Under(Dictionary<string, object> folder, string path) =>
            path == "\\" || (Value(folder, "Identity") ?? string.Empty).StartsWith(path + "\\", StringComparison.OrdinalIgnoreCase);

        [CmdletHandler("New-PublicFolder")]
        static IEnumerable<object> NewPublicFolder(Call call)
        {
            var parent = (Param(call, "Path") ?? "\\").TrimEnd('\\');
            var path = parent + "\\" + Param(call, "Name");
            if (parent.Length > 0 && call.WithState(state => Generic.Find(state.Table("PublicFolder"), parent)) == null)
                return Generic.NotFound(call, parent);
            var folder = call.With("Identity", path);
            folder.Parameters["ParentPath"] = parent.Length == 0 ? "\\" : parent;
            folder.Parameters["MailEnabled"] = false;
            if (!folder.Has("FolderClass"))
                folder.Parameters["FolderClass"] = "IPF.Note";
            foreach (var quota in new[] { "ProhibitPostQuota", "IssueWarningQuota", "MaxItemSize" })
                if (!folder.Has(quota))
                    folder.Parameters[quota] = "Unlimited";
            return folder.Generic();
        }

        [CmdletHandler("Get-PublicFolder", "Remove-PublicFolder")]
        static IEnumerable<object> PublicFolders(Call call)
        {
            var recurse = call.Has("Recurse") && Values.IsTrue(call["Recurse"]);
            var path = Generic.Identity(call) ?? "\\";
            return call.WithState(state =>
            {
                var folders = state.Table("PublicFolder");
                var folder = Generic.Find(folders, path);
                if (folder == null && path != "\\")
                    return Generic.NotFound(call, path);
                var under = folders.Where(f => Under(f, path)).ToList();
                var get = call.Verb.Equals("Get", StringComparison.OrdinalIgnoreCase);
                if (get)
                    return (recurse ? new[] { folder }.Concat(under)
                        : call.Has("GetChildren") || folder == null ? under.Where(f => string.Equals(Value(f, "ParentPath"), path, StringComparison.OrdinalIgnoreCase)) : new[] { folder })
                        .Where(f => f != null).Select(f => (object)Values.ToPSObject(f)).ToList();
                if (folder == null)
                    return Generic.NotFound(call, path);
                if (under.Count > 0 && !recurse)
                    return call.Error("The public folder '" + path + "' has subfolders; use -Recurse to remove them too.", ErrorCategory.InvalidOperation, path);
                foreach (var gone in under.Concat(new[] { folder }).Select(f => Value(f, "Identity")).ToList())
                {
                    folders.RemoveAll(f => string.Equals(Value(f, "Identity"), gone, StringComparison.OrdinalIgnoreCase));
                    state.Table("MailPublicFolder").RemoveAll(f => string.Equals(Value(f, "Identity"), gone, StringComparison.OrdinalIgnoreCase));
                    state.Table("PublicFolderClientPermission").RemoveAll(e => string.Equals(Value(e, "Identity"), gone, StringComparison.OrdinalIgnoreCase));
                }
                return new List<object>();
            });
        }

        [CmdletHandler("Enable-MailPublicFolder", "Disable-MailPublicFolder")]
        static IEnumerable<object> MailPublicFolder(Call call)
        {
            var path = Generic.Identity(call);
            var enable = call.Verb.Equals("Enable", StringComparison.OrdinalIgnoreCase);
            string used = null;
            var done = call.WithState(state =>
            {
                var folder = path == null ? null : Generic.Find(state.Table("PublicFolder"), path);
                if (folder == null)
                    return false;
                var recipients = state.Table("MailPublicFolder");
                recipients.RemoveAll(r => string.Equals(Value(r, "Identity"), Value(folder, "Identity"), StringComparison.OrdinalIgnoreCase));
                folder["MailEnabled"] = enable;
                if (!enable)
                    return true;
                var name = Value(folder, "Name");
                var alias = Regex.Replace(name, @"[^\w.-]", string.Empty);
                var primary = DomainAddress(call, state, alias);
                if (FindRecipient(state, primary, out _) != null)
                {
                    used = primary;
                    folder["MailEnabled"] = false;
                    return true;
                }
                var recipient = Values.NewBag();
                recipient["Identity"] = Value(folder, "Identity");
                recipient["Name"] = name;
                recipient["Alias"] = alias;
                recipient["DisplayName"] = name;
                recipient["PrimarySmtpAddress"] = primary;
                recipient["EmailAddresses"] = new List<object> { "SMTP:" + primary };
                recipient["Guid"] = Guid.NewGuid().ToString();
                recipients.Add(recipient);
                return true;
            });
            return !done ? Generic.NotFound(call, path) : used != null ? InUse(call, used) : new List<object>();
        }
    }
}
