// Stand-in for the PowerShell runtime: what an Exchange server derives, on top of the generic store.
// - New-Mailbox gives a mailbox its primary SMTP address (the one given, else alias@ the first accepted domain, else
//   @ the server's domain), EmailAddresses, account name and DN, and refuses an address in use; Enable-Mailbox gives
//   a user a mailbox the same way.
// - Set-Mailbox -PrimarySmtpAddress makes an address the primary one; Get-Recipient finds a recipient by name or by
//   any of its addresses; Get-/Set-User and Get-/Set-CASMailbox are the user and the protocols of a mailbox.
// - Get-MailboxStatistics reports a mailbox's items; Disable-Mailbox leaves a disconnected mailbox, which
//   Connect-Mailbox connects again; Enable-/Disable-Mailbox -Archive add and drop the archive.
// - Get-ExchangeServer is the server the runspace talks to; Add-MailboxPermission and Add-ADPermission need a user
//   that is a recipient.
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Engine;

namespace System.Management.Automation.Handlers
{
    internal static partial class Exchange
    {
        /// <summary>The nouns whose objects are recipients, and the RecipientType of each.</summary>
        static readonly Dictionary<string, string> RecipientNouns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Mailbox"] = "UserMailbox", ["DistributionGroup"] = "MailUniversalDistributionGroup",
            ["DynamicDistributionGroup"] = "DynamicDistributionGroup", ["MailContact"] = "MailContact",
            ["MailUser"] = "MailUser", ["MailPublicFolder"] = "PublicFolder"
        };

        /// <summary>Parameters that only say how the cmdlet runs.</summary>
        static readonly string[] RunParameters = { "Identity", "Confirm", "Force", "DomainController", "ErrorAction", "WarningAction" };

        const string NoItems = "0 B (0 bytes)";

        static string Value(Dictionary<string, object> record, string name) =>
            record != null && record.TryGetValue(name, out var v) && v != null ? Values.Text(v) : null;

        static string Param(Call call, string name) => call[name] == null ? null : Values.Text(Values.ToStored(call[name]));

        static string Address(object proxy)
        {
            var text = Values.Text(proxy);
            return text.Contains(":") ? text.Substring(text.IndexOf(':') + 1) : text;
        }

        static List<object> Addresses(Dictionary<string, object> record) =>
            record.TryGetValue("EmailAddresses", out var v) && v is List<object> list ? list : new List<object>();

        /// <summary>The recipient (of any recipient noun) that the identity or one of whose addresses is id.</summary>
        static Dictionary<string, object> FindRecipient(State state, string id, out string noun)
        {
            foreach (var n in RecipientNouns.Keys)
            {
                noun = n;
                var table = state.Table(n);
                var found = Generic.Find(table, id) ?? table.FirstOrDefault(r => Addresses(r).Any(a => string.Equals(Address(a), id, StringComparison.OrdinalIgnoreCase)));
                if (found != null)
                    return found;
            }
            noun = null;
            return null;
        }

        [CmdletHandler("New-Mailbox")]
        static IEnumerable<object> NewMailbox(Call call)
        {
            var name = Param(call, "Name");
            var alias = Param(call, "Alias") ?? name;
            var primary = Param(call, "PrimarySmtpAddress");
            string error = null;
            call.WithState(state =>
            {
                if (primary == null)
                {
                    // The first accepted domain, else the domain of the server (the organization's own).
                    var host = call.ConnectionKey;
                    var domain = state.Table("AcceptedDomain").Select(d => Value(d, "DomainName")).FirstOrDefault(d => d != null)
                        ?? (host.Contains(".") ? host.Substring(host.IndexOf('.') + 1) : host);
                    primary = alias + "@" + domain;
                }
                if (FindRecipient(state, primary, out _) != null)
                    error = "The proxy address \"SMTP:" + primary + "\" is already being used by another recipient.";
                return 0;
            });
            if (error != null)
                return call.Error(error, ErrorCategory.ResourceExists, primary);
            var type = call.Has("Shared") ? "SharedMailbox" : call.Has("PublicFolder") ? "PublicFolderMailbox" : call.Has("Room") ? "RoomMailbox" : call.Has("Equipment") ? "EquipmentMailbox" : "UserMailbox";
            var mailbox = call.With("PrimarySmtpAddress", primary);
            foreach (var p in new[] { "Password", "Shared", "Room", "Equipment", "LinkedCredential" })
                mailbox.Parameters.Remove(p);
            mailbox.Parameters["Alias"] = alias;
            if (!mailbox.Has("EmailAddresses"))
                mailbox.Parameters["EmailAddresses"] = new List<object> { "SMTP:" + primary };
            mailbox.Parameters["RecipientTypeDetails"] = type;
            if (!mailbox.Has("SamAccountName"))
                mailbox.Parameters["SamAccountName"] = alias;
            if (!mailbox.Has("UserPrincipalName"))
                mailbox.Parameters["UserPrincipalName"] = primary;
            if (!mailbox.Has("DisplayName"))
                mailbox.Parameters["DisplayName"] = name;
            if (!mailbox.Has("Database"))
                mailbox.Parameters["Database"] = "Mailbox Database";
            var ou = Param(call, "OrganizationalUnit");
            mailbox.Parameters["DistinguishedName"] = "CN=" + name + (ou == null ? string.Empty : "," + ou);
            mailbox.Parameters["ExchangeGuid"] = Guid.NewGuid().ToString();
            return mailbox.Generic();
        }

        [CmdletHandler("Set-Mailbox")]
        static IEnumerable<object> SetMailbox(Call call)
        {
            var change = call.With("Identity", call["Identity"] ?? call.Positional.FirstOrDefault());
            change.Parameters.Remove("Password");
            var primary = Param(change, "PrimarySmtpAddress");
            if (primary != null)
            {
                var id = Generic.Identity(change);
                string error = null;
                change.WithState(state =>
                {
                    var mailbox = Generic.Find(state.Table(change.Noun), id);
                    var owner = FindRecipient(state, primary, out _);
                    if (mailbox == null)
                        error = "The operation couldn't be performed because object '" + id + "' couldn't be found on '" + change.ConnectionKey + "'.";
                    else if (owner != null && owner != mailbox)
                        error = "The proxy address \"SMTP:" + primary + "\" is already being used by another recipient.";
                    else
                    {
                        // The old primary address stays as a secondary one.
                        var addresses = Addresses(mailbox).Where(a => !string.Equals(Address(a), primary, StringComparison.OrdinalIgnoreCase))
                            .Select(a => Values.Text(a).StartsWith("SMTP:", StringComparison.Ordinal) ? (object)("smtp:" + Address(a)) : a).ToList();
                        addresses.Insert(0, "SMTP:" + primary);
                        mailbox["EmailAddresses"] = addresses;
                        mailbox["PrimarySmtpAddress"] = primary;
                    }
                    return 0;
                });
                if (error != null)
                    return call.Error(error, ErrorCategory.InvalidArgument, primary);
                change.Parameters.Remove("PrimarySmtpAddress");
            }
            return change.Generic();
        }

        [CmdletHandler("Get-Recipient")]
        static IEnumerable<object> GetRecipient(Call call)
        {
            if (call.Has("RecipientPreviewFilter"))
                return PreviewRecipients(call);
            var id = Generic.Identity(call);
            var ou = Param(call, "OrganizationalUnit");
            var found = call.WithState(state =>
            {
                if (id != null)
                {
                    var recipient = FindRecipient(state, id, out var noun);
                    return recipient == null ? new List<object>() : new List<object> { Recipient(recipient, noun) };
                }
                // Without an identity every recipient comes back at once in this stub, while
                // Exchange stops at its default ResultSize of 1000 unless -ResultSize says
                // otherwise.
                return RecipientNouns.Keys.SelectMany(n => state.Table(n).Where(r => ou == null || string.Equals(Value(r, "OrganizationalUnit"), ou, StringComparison.OrdinalIgnoreCase))
                    .Select(r => Recipient(r, n))).ToList();
            });
            return id != null && found.Count == 0 ? Generic.NotFound(call, id) : found;
        }

        static object Recipient(Dictionary<string, object> record, string noun)
        {
            var o = Values.ToPSObject(record);
            if (o.Properties["RecipientType"] == null)
                o.Properties.Add(new PSNoteProperty("RecipientType", RecipientNouns[noun]));
            return o;
        }

        /// <summary>The protocols a mailbox has until Set-CASMailbox turns one off.</summary>
        static readonly string[] Protocols = { "OWAEnabled", "PopEnabled", "ImapEnabled", "MAPIEnabled", "ActiveSyncEnabled" };

        [CmdletHandler("Get-User", "Set-User", "Get-CASMailbox", "Set-CASMailbox")]
        static IEnumerable<object> User(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state =>
            {
                // Only a user who has a mailbox is found in this stub, so Get-User and Set-User
                // report not-found for a user account without one, unlike Exchange, where Get-User
                // returns every user account, mailbox or not.
                var mailbox = id == null ? null : Generic.Find(state.Table("Mailbox"), id);
                if (mailbox == null)
                    return Generic.NotFound(call, id);
                if (call.Verb.Equals("Get", StringComparison.OrdinalIgnoreCase))
                {
                    var o = Values.ToPSObject(mailbox);
                    if (call.Noun.Equals("CASMailbox", StringComparison.OrdinalIgnoreCase))
                        foreach (var p in Protocols.Where(p => !mailbox.ContainsKey(p)))
                            o.Properties.Add(new PSNoteProperty(p, true));
                    return new List<object> { o };
                }
                Generic.Merge(mailbox, call.Parameters.Where(p => !RunParameters.Contains(p.Key, StringComparer.OrdinalIgnoreCase)));
                return new List<object>();
            });
        }

        [CmdletHandler("Get-MailboxStatistics")]
        static IEnumerable<object> GetMailboxStatistics(Call call)
        {
            var id = Generic.Identity(call);
            var database = Param(call, "Database");
            var archive = call.Has("Archive") && Values.IsTrue(call["Archive"]);
            return call.WithState(state =>
            {
                var mailboxes = state.Table("Mailbox").Concat(state.Table("DisconnectedMailbox"));
                var chosen = id != null ? mailboxes.Where(m => Generic.Find(new[] { m }, id) != null || string.Equals(Value(m, "ExchangeGuid"), id, StringComparison.OrdinalIgnoreCase)).Take(1).ToList()
                    : mailboxes.Where(m => database == null || string.Equals(Value(m, "Database"), database, StringComparison.OrdinalIgnoreCase)).ToList();
                if (id != null && chosen.Count == 0)
                    return Generic.NotFound(call, id);
                if (archive && Value(chosen[0], "ArchiveDatabase") == null)
                    return call.Error("The mailbox '" + id + "' doesn't have an archive.", ErrorCategory.InvalidOperation, id);
                return chosen.Select(m =>
                {
                    var stats = Values.NewBag();
                    stats["DisplayName"] = archive ? Value(m, "ArchiveName") : Value(m, "DisplayName");
                    stats["Database"] = archive ? Value(m, "ArchiveDatabase") : Value(m, "Database");
                    stats["MailboxGuid"] = archive ? Value(m, "ArchiveGuid") : Value(m, "ExchangeGuid");
                    stats["ItemCount"] = m.TryGetValue(archive ? "ArchiveItemCount" : "ItemCount", out var count) ? count : 0;
                    stats["TotalItemSize"] = Value(m, archive ? "ArchiveItemSize" : "TotalItemSize") ?? NoItems;
                    // The deleted-item figures are fixed at zero here, whereas Exchange reports
                    // the deleted items the mailbox actually holds.
                    stats["DeletedItemCount"] = 0;
                    stats["TotalDeletedItemSize"] = NoItems;
                    stats["LastLogonTime"] = Value(m, "LastLogonTime");
                    stats["DisconnectReason"] = Value(m, "DisconnectReason");
                    stats["DisconnectDate"] = Value(m, "DisconnectDate");
                    return (object)Values.ToPSObject(stats);
                }).ToList();
            });
        }

        [CmdletHandler("Enable-Mailbox", "Disable-Mailbox")]
        static IEnumerable<object> EnableDisableMailbox(Call call)
        {
            var id = Generic.Identity(call);
            // Enable-Mailbox without -Archive builds the whole user and mailbox through NewMailbox
            // here, so it succeeds for an identity with no user behind it, whereas Exchange only
            // mail-enables a user account that already exists.
            var enable = call.Verb.Equals("Enable", StringComparison.OrdinalIgnoreCase);
            var archive = call.Has("Archive") && Values.IsTrue(call["Archive"]);
            // A user that has none gets a mailbox as New-Mailbox makes it.
            if (enable && !archive)
                return NewMailbox(call.With("Name", id));
            return call.WithState(state =>
            {
                var mailboxes = state.Table("Mailbox");
                var mailbox = id == null ? null : Generic.Find(mailboxes, id);
                if (mailbox == null)
                    return Generic.NotFound(call, id);
                if (archive && enable)
                {
                    if (Value(mailbox, "ArchiveDatabase") != null)
                        return call.Error("The mailbox '" + id + "' already has an archive.", ErrorCategory.InvalidOperation, id);
                    mailbox["ArchiveDatabase"] = Param(call, "ArchiveDatabase") ?? Value(mailbox, "Database");
                    mailbox["ArchiveName"] = "In-Place Archive - " + Value(mailbox, "DisplayName");
                    mailbox["ArchiveGuid"] = Guid.NewGuid().ToString();
                    mailbox["ArchiveQuota"] = "100 GB (107,374,182,400 bytes)";
                    mailbox["ArchiveWarningQuota"] = "90 GB (96,636,764,160 bytes)";
                    return new List<object> { Values.ToPSObject(mailbox) };
                }
                if (archive)
                {
                    foreach (var p in new[] { "ArchiveDatabase", "ArchiveName", "ArchiveGuid", "ArchiveQuota", "ArchiveWarningQuota" })
                        mailbox.Remove(p);
                    return new List<object>();
                }
                // The user stays; the mailbox is kept disconnected in its database until connected again.
                mailboxes.Remove(mailbox);
                mailbox["DisconnectReason"] = "Disabled";
                mailbox["DisconnectDate"] = DateTime.Now.ToString("s");
                state.Table("DisconnectedMailbox").Add(mailbox);
                return new List<object>();
            });
        }

        [CmdletHandler("Connect-Mailbox")]
        static IEnumerable<object> ConnectMailbox(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state =>
            {
                var disconnected = state.Table("DisconnectedMailbox");
                var mailbox = disconnected.FirstOrDefault(m => Generic.Find(new[] { m }, id) != null || string.Equals(Value(m, "ExchangeGuid"), id, StringComparison.OrdinalIgnoreCase));
                if (mailbox == null)
                    return Generic.NotFound(call, id);
                disconnected.Remove(mailbox);
                mailbox.Remove("DisconnectReason");
                mailbox.Remove("DisconnectDate");
                foreach (var p in new[] { "Database", "Alias" })
                    if (call.Has(p))
                        mailbox[p] = Param(call, p);
                state.Table("Mailbox").Add(mailbox);
                return new List<object>();
            });
        }

        [CmdletHandler("Add-MailboxPermission", "Add-ADPermission")]
        static IEnumerable<object> AddPermission(Call call)
        {
            var user = Param(call, "User");
            // Add-ADPermission in Exchange also takes security principals that are not recipients,
            // such as NT AUTHORITY\SELF, and those fail here because the user must be found among
            // the recipients.
            var known = user != null && call.WithState(state => FindRecipient(state, user, out _) != null);
            return known ? call.Generic() : call.Error("The user '" + user + "' couldn't be found.", ErrorCategory.ObjectNotFound, user);
        }

        [CmdletHandler("Get-ExchangeServer")]
        static IEnumerable<object> GetExchangeServer(Call call)
        {
            var server = Values.NewBag();
            var host = call.ConnectionKey;
            server["Name"] = host.Split('.')[0];
            server["Fqdn"] = host;
            server["Domain"] = host.Contains(".") ? host.Substring(host.IndexOf('.') + 1) : host;
            // The roles are fixed in this stub, so every server reports Mailbox and Client Access,
            // whereas Exchange reports the roles installed on that server.
            server["IsClientAccessServer"] = true;
            server["IsMailboxServer"] = true;
            server["ServerRole"] = "Mailbox, ClientAccess";
            return new object[] { Values.ToPSObject(server) };
        }
    }
}
