// Stand-in for the PowerShell runtime: what an Exchange server derives for 003's ExchangServerBase.cs (lists, mailbox
// settings, policies, rules, export and import requests), on top of the generic store.
// - New-DistributionGroup gives a list its primary SMTP address (the one given, else alias@ the first accepted domain),
//   EmailAddresses and type, and refuses an address in use; Set-DistributionGroup -PrimarySmtpAddress makes an address
//   the primary one; Add-/Remove-DistributionGroupMember take any name or address of a recipient and keep its primary
//   address as the member.
// - New-MailboxExportRequest/-ImportRequest queue a request <mailbox>\<name> of a mailbox; each read of its statistics
//   moves it on, Queued, InProgress, Completed.
// - Set-/Get-/Remove-UserPhoto keep a mailbox's photo as bytes; Get-/Set-MailboxMessageConfiguration and
//   -MailboxAutoReplyConfiguration are settings every mailbox has (signature off, auto reply Disabled until set).
// - A server has a Default OWA and mobile device policy; making a mobile device policy the default clears the flag of
//   the others. A new transport rule takes the next priority; its State follows -Enabled and Enable-/Disable-.
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Engine;

namespace System.Management.Automation.Handlers
{
    internal static partial class Exchange
    {
        [CmdletHandler("New-DistributionGroup")]
        static IEnumerable<object> NewDistributionGroup(Call call)
        {
            var name = Param(call, "Name");
            var alias = Param(call, "Alias") ?? name?.Replace(" ", string.Empty);
            var primary = Param(call, "PrimarySmtpAddress") ?? call.WithState(state =>
                alias + "@" + (state.Table("AcceptedDomain").Select(d => Value(d, "DomainName")).FirstOrDefault(d => d != null) ?? call.ConnectionKey));
            if (call.WithState(state => FindRecipient(state, primary, out _)) != null)
                return call.Error("The proxy address \"SMTP:" + primary + "\" is already being used by another recipient.", ErrorCategory.ResourceExists, primary);
            var group = call.With("PrimarySmtpAddress", primary);
            group.Parameters["Alias"] = alias;
            group.Parameters["EmailAddresses"] = new List<object> { "SMTP:" + primary };
            group.Parameters["GroupType"] = Param(call, "Type") == "Security" ? "Universal, SecurityEnabled" : "Universal";
            group.Parameters["RecipientTypeDetails"] = Param(call, "Type") == "Security" ? "MailUniversalSecurityGroup" : "MailUniversalDistributionGroup";
            if (!group.Has("DisplayName"))
                group.Parameters["DisplayName"] = name;
            group.Parameters.Remove("Type");
            return group.Generic();
        }

        /// <summary>What the generic store does with the parameter set (a switch that only skips a manager check left out).</summary>
        static List<object> GroupGeneric(Call call, string parameter, object value)
        {
            var change = call.With(parameter, value);
            change.Parameters.Remove("BypassSecurityGroupManagerCheck");
            return change.Generic();
        }

        [CmdletHandler("Set-DistributionGroup")]
        static IEnumerable<object> SetDistributionGroup(Call call)
        {
            // Set-Mailbox's change of the primary address, which serves every recipient noun.
            var change = call.With("Identity", Generic.Identity(call));
            change.Parameters.Remove("BypassSecurityGroupManagerCheck");
            return SetMailbox(change);
        }

        [CmdletHandler("Add-DistributionGroupMember", "Remove-DistributionGroupMember")]
        static IEnumerable<object> ChangeMember(Call call)
        {
            var member = Param(call, "Member");
            var address = member == null ? null : call.WithState(state => Value(FindRecipient(state, member, out _), "PrimarySmtpAddress"));
            if (address == null)
                return call.Error("Couldn't find object \"" + member + "\". Please make sure that it was spelled correctly or specify a different object.", ErrorCategory.ObjectNotFound, member);
            return GroupGeneric(call, "Member", address);
        }

        [CmdletHandler("New-MailboxExportRequest", "New-MailboxImportRequest")]
        static IEnumerable<object> NewRequest(Call call)
        {
            var mailbox = Param(call, "Mailbox");
            var export = call.Noun.StartsWith("MailboxExport", StringComparison.OrdinalIgnoreCase);
            return call.WithState(state =>
            {
                var found = mailbox == null ? null : FindRecipient(state, mailbox, out _);
                if (found == null)
                    return Generic.NotFound(call, mailbox);
                var name = Param(call, "Name") ?? (export ? "MailboxExport" : "MailboxImport");
                var table = state.Table(call.Noun);
                var request = Values.NewBag();
                request["Identity"] = Value(found, "Alias") + "\\" + name;
                if (table.Any(r => string.Equals(Value(r, "Identity"), Values.Text(request["Identity"]), StringComparison.OrdinalIgnoreCase)))
                    return call.Error("A request with the name " + name + " already exists for " + mailbox + ".", ErrorCategory.ResourceExists, name);
                request["Name"] = name;
                request["Mailbox"] = Value(found, "PrimarySmtpAddress");
                request[export ? "SourceAlias" : "TargetAlias"] = Value(found, "Alias");
                request["FilePath"] = Param(call, "FilePath");
                request["Status"] = request["StatusDetail"] = "Queued";
                request["PercentComplete"] = 0;
                table.Add(request);
                return new List<object> { Values.ToPSObject(request) };
            });
        }

        [CmdletHandler("Get-MailboxExportRequestStatistics", "Get-MailboxImportRequestStatistics")]
        static IEnumerable<object> RequestStatistics(Call call)
        {
            // <mailbox>\<name>, the mailbox by any of its names or addresses.
            var id = Generic.Identity(call) ?? string.Empty;
            var slash = id.LastIndexOf('\\');
            return call.WithState(state =>
            {
                var table = state.Table(call.Noun.Replace("Statistics", string.Empty));
                var mailbox = slash < 0 ? null : FindRecipient(state, id.Substring(0, slash), out _);
                var request = mailbox == null ? null : table.FirstOrDefault(r => string.Equals(Value(r, "Identity"), Value(mailbox, "Alias") + id.Substring(slash), StringComparison.OrdinalIgnoreCase));
                if (request == null)
                    return Generic.NotFound(call, id);
                var stats = Values.ToPSObject(request);
                // Here a request moves on only when its statistics are read, so it reaches
                // Completed on the second read; in Exchange, the Mailbox Replication service works
                // through export and import requests whether or not anyone reads them.
                var next = Value(request, "Status") == "Queued" ? "InProgress" : "Completed";
                request["Status"] = request["StatusDetail"] = next;
                request["PercentComplete"] = next == "Completed" ? 100 : 50;
                return new List<object> { stats };
            });
        }

        [CmdletHandler("Set-UserPhoto", "Get-UserPhoto", "Remove-UserPhoto")]
        static IEnumerable<object> UserPhoto(Call call)
        {
            var id = Generic.Identity(call);
            var data = Values.Unwrap(call["PictureData"]) as byte[];
            return call.WithState(state =>
            {
                var mailbox = id == null ? null : FindRecipient(state, id, out _);
                if (mailbox == null || !state.Table("Mailbox").Contains(mailbox))
                    return Generic.NotFound(call, id);
                var photo = Value(mailbox, "PictureData");
                if (call.Verb.Equals("Set", StringComparison.OrdinalIgnoreCase))
                {
                    if (data == null || data.Length == 0)
                        return call.Error("The photo data is missing.", ErrorCategory.InvalidArgument, id);
                    mailbox["PictureData"] = Convert.ToBase64String(data);
                    return new List<object>();
                }
                if (photo == null)
                    return call.Error("There is no photo stored here.", ErrorCategory.ObjectNotFound, id);
                if (call.Verb.Equals("Remove", StringComparison.OrdinalIgnoreCase))
                {
                    mailbox.Remove("PictureData");
                    return new List<object>();
                }
                var o = new PSObject();
                o.Properties.Add(new PSNoteProperty("Identity", Value(mailbox, "Identity")));
                o.Properties.Add(new PSNoteProperty("PictureData", Convert.FromBase64String(photo)));
                return new List<object> { o };
            });
        }

        /// <summary>The settings a new mailbox has.</summary>
        static readonly Dictionary<string, Dictionary<string, object>> MailboxSettings = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase)
        {
            ["MailboxMessageConfiguration"] = new Dictionary<string, object> { ["SignatureHtml"] = string.Empty, ["AutoAddSignature"] = false, ["AutoAddSignatureOnReply"] = false },
            ["MailboxAutoReplyConfiguration"] = new Dictionary<string, object> { ["AutoReplyState"] = "Disabled", ["ExternalAudience"] = "All", ["InternalMessage"] = null, ["ExternalMessage"] = null }
        };

        [CmdletHandler("Get-MailboxMessageConfiguration", "Set-MailboxMessageConfiguration", "Get-MailboxAutoReplyConfiguration", "Set-MailboxAutoReplyConfiguration")]
        static IEnumerable<object> MailboxConfiguration(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state =>
            {
                var mailbox = id == null ? null : Generic.Find(state.Table("Mailbox"), id);
                if (mailbox == null)
                    return Generic.NotFound(call, id);
                var table = state.Table(call.Noun);
                var settings = table.FirstOrDefault(s => Value(s, "Identity") == Value(mailbox, "Identity"));
                if (settings == null)
                {
                    settings = Values.NewBag();
                    settings["Identity"] = Value(mailbox, "Identity");
                    foreach (var p in MailboxSettings[call.Noun])
                        settings[p.Key] = p.Value;
                    table.Add(settings);
                }
                if (call.Verb.Equals("Get", StringComparison.OrdinalIgnoreCase))
                    return new List<object> { Values.ToPSObject(settings) };
                Generic.Merge(settings, call.Parameters.Where(p => !new[] { "Identity", "Confirm" }.Contains(p.Key, StringComparer.OrdinalIgnoreCase)));
                return new List<object>();
            });
        }

        [CmdletHandler("Get-OwaMailboxPolicy", "Set-OwaMailboxPolicy", "Remove-OwaMailboxPolicy", "New-OwaMailboxPolicy",
            "Get-MobileDeviceMailboxPolicy", "Set-MobileDeviceMailboxPolicy", "Remove-MobileDeviceMailboxPolicy", "New-MobileDeviceMailboxPolicy",
            "Get-ActiveSyncMailboxPolicy", "Set-ActiveSyncMailboxPolicy", "Remove-ActiveSyncMailboxPolicy", "New-ActiveSyncMailboxPolicy")]
        static IEnumerable<object> Policy(Call call)
        {
            var owa = call.Noun.Equals("OwaMailboxPolicy", StringComparison.OrdinalIgnoreCase);
            var flag = call.Noun.Equals("ActiveSyncMailboxPolicy", StringComparison.OrdinalIgnoreCase) ? "IsDefaultPolicy" : "IsDefault";
            var makesDefault = call.Has(flag) && Values.IsTrue(call[flag]);
            call.WithState(state =>
            {
                var table = state.Table(call.Noun);
                if (table.Count == 0)
                {
                    var policy = Values.NewBag();
                    // The OWA default policy takes the name Default here too, unlike Exchange,
                    // whose built-in OWA policy is named OwaMailboxPolicy-Default; the mobile
                    // device policy is named Default in both.
                    policy["Name"] = policy["Identity"] = "Default";
                    policy[flag] = true;
                    if (owa)
                        foreach (var feature in new[] { "Tasks", "Notes", "Journal", "Contacts", "Calendar", "JunkEmail", "Signatures", "TextMessaging", "PremiumClient",
                            "ChangePassword", "ThemeSelection", "AllAddressLists", "InstantMessaging", "RecoverDeletedItems", "ActiveSyncIntegration", "RemindersAndNotifications" })
                            policy[feature + "Enabled"] = true;
                    else
                    {
                        policy["AllowNonProvisionableDevices"] = policy["AttachmentsEnabled"] = policy["AllowSimpleDevicePassword"] = true;
                        policy["DevicePasswordEnabled"] = policy["RequireDeviceEncryption"] = false;
                    }
                    table.Add(policy);
                }
                if (makesDefault)
                    foreach (var policy in table)
                        policy[flag] = false;
                return 0;
            });
            return call.Generic();
        }

        [CmdletHandler("New-TransportRule", "Enable-TransportRule", "Disable-TransportRule")]
        static IEnumerable<object> TransportRule(Call call)
        {
            var result = call.Generic();
            var id = Generic.Identity(call) ?? Param(call, "Name");
            call.WithState(state =>
            {
                var table = state.Table("TransportRule");
                var rule = id == null ? null : Generic.Find(table, id);
                if (rule == null)
                    return 0;
                if (call.Verb.Equals("New", StringComparison.OrdinalIgnoreCase) && !rule.ContainsKey("Priority"))
                    rule["Priority"] = table.Count - 1;
                rule["State"] = rule.TryGetValue("Enabled", out var enabled) && !Values.IsTrue(enabled) ? "Disabled" : "Enabled";
                return 0;
            });
            return result;
        }
    }
}
