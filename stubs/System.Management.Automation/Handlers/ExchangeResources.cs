// Stand-in for the PowerShell runtime: what an Exchange server derives for its resources and settings, on top of the
// generic store (Handlers/Exchange.cs holds the mailboxes and recipients).
// - Mailbox databases: the server has "Mailbox Database" (mounted) until another is made; New-MailboxDatabase makes a
//   dismounted one, Mount-/Dismount-Database mount it, Remove-MailboxDatabase refuses one that holds mailboxes;
//   New-MoveRequest moves a mailbox to a database that exists.
// - Get-/Set-CalendarProcessing: the booking settings of a mailbox, Exchange's defaults until set.
// - Get-/Set-OutlookAnywhere: the server's RPC virtual directory; Get-/Set-ContentFilterConfig: the one content filter
//   configuration; Get-/Enable-/Disable-TransportAgent: the transport agents of the server.
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Engine;

namespace System.Management.Automation.Handlers
{
    internal static class ExchangeResources
    {
        /// <summary>
        /// The first database keeps exactly this name in this stub. Exchange names it "Mailbox
        /// Database" followed by a number.
        /// </summary>
        const string DefaultDatabase = "Mailbox Database";

        static string Param(Call call, string name) => call[name] == null ? null : Values.Text(Values.ToStored(call[name]));

        static string ServerName(Call call) => call.ConnectionKey.Split('.')[0];

        /// <summary>A record of the values given, the name/value pairs.</summary>
        static Dictionary<string, object> Bag(params object[] values)
        {
            var bag = Values.NewBag();
            for (var i = 0; i + 1 < values.Length; i += 2)
                bag[(string)values[i]] = values[i + 1];
            return bag;
        }

        /// <summary>The noun's table, holding the server's own objects when it holds none.</summary>
        static List<Dictionary<string, object>> Seeded(State state, string noun, Func<Dictionary<string, object>[]> seeds)
        {
            var table = state.Table(noun);
            if (table.Count == 0)
                table.AddRange(seeds());
            return table;
        }

        static List<Dictionary<string, object>> Databases(Call call, State state) =>
            Seeded(state, "MailboxDatabase", () => new[] { Bag("Name", DefaultDatabase, "Identity", DefaultDatabase, "Server", ServerName(call),
                "EdbFilePath", @"C:\Program Files\Microsoft\Exchange Server\V15\Mailbox\" + DefaultDatabase + @"\" + DefaultDatabase + ".edb",
                "LogFolderPath", @"C:\Program Files\Microsoft\Exchange Server\V15\Mailbox\" + DefaultDatabase, "Mounted", true, "MountAtStartup", true) });

        [CmdletHandler("Get-MailboxDatabase", "New-MailboxDatabase", "Remove-MailboxDatabase")]
        static IEnumerable<object> MailboxDatabase(Call call)
        {
            var name = Param(call, "Name");
            var verb = call.Verb.ToLowerInvariant();
            string inUse = null;
            call.WithState(state =>
            {
                Databases(call, state);
                var id = Generic.Identity(call);
                if (verb == "remove" && id != null && state.Table("Mailbox").Any(m => m.TryGetValue("Database", out var d) && string.Equals(Values.Text(d), id, StringComparison.OrdinalIgnoreCase)))
                    inUse = id;
                return 0;
            });
            if (inUse != null)
                return call.Error("The mailbox database '" + inUse + "' contains one or more mailboxes.", ErrorCategory.InvalidOperation, inUse);
            if (verb != "new")
            {
                // -Status only asks for the mount state, which every database here carries.
                var plain = call.With("Status", null);
                plain.Parameters.Remove("Status");
                return plain.Generic();
            }
            // A new database sits in a folder of its name and stays dismounted until mounted.
            var folder = @"C:\Program Files\Microsoft\Exchange Server\V15\Mailbox\" + name;
            var database = call.With("Identity", name);
            database.Parameters["EdbFilePath"] = Param(call, "EdbFilePath") ?? folder + @"\" + name + ".edb";
            database.Parameters["LogFolderPath"] = Param(call, "LogFolderPath") ?? folder;
            database.Parameters["Server"] = Param(call, "Server") ?? ServerName(call);
            database.Parameters["Mounted"] = false;
            database.Parameters["MountAtStartup"] = true;
            return database.Generic();
        }

        [CmdletHandler("Mount-Database", "Dismount-Database")]
        static IEnumerable<object> MountDatabase(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state =>
            {
                var database = id == null ? null : Generic.Find(Databases(call, state), id);
                if (database == null)
                    return Generic.NotFound(call, id);
                database["Mounted"] = call.Verb.Equals("Mount", StringComparison.OrdinalIgnoreCase);
                return new List<object>();
            });
        }

        [CmdletHandler("New-MoveRequest")]
        static IEnumerable<object> NewMoveRequest(Call call)
        {
            var id = Generic.Identity(call);
            var target = Param(call, "TargetDatabase");
            return call.WithState(state =>
            {
                var mailbox = id == null ? null : Generic.Find(state.Table("Mailbox"), id);
                if (mailbox == null)
                    return Generic.NotFound(call, id);
                if (target == null || Generic.Find(Databases(call, state), target) == null)
                    return call.Error("The database '" + target + "' couldn't be found.", ErrorCategory.ObjectNotFound, target);
                // The move completes at once.
                var request = Bag("Identity", id, "SourceDatabase", mailbox["Database"], "TargetDatabase", target, "Status", "Completed");
                mailbox["Database"] = target;
                state.Table("MoveRequest").Add(request);
                return new List<object> { Values.ToPSObject(request) };
            });
        }

        /// <summary>The booking settings a mailbox has until Set-CalendarProcessing changes them.</summary>
        static Dictionary<string, object> CalendarDefaults(string identity) => Bag("Identity", identity, "AutomateProcessing", "AutoAccept",
            "AllowConflicts", false, "AllowRecurringMeetings", true, "ScheduleOnlyDuringWorkHours", false, "EnforceSchedulingHorizon", true,
            "BookingWindowInDays", 180, "MaximumDurationInMinutes", 1440, "MaximumConflictInstances", 0, "ConflictPercentageAllowed", 0,
            "ForwardRequestsToDelegates", true, "DeleteAttachments", true, "DeleteComments", true, "DeleteSubject", true,
            "DeleteNonCalendarItems", true, "AddOrganizerToSubject", true, "RemovePrivateProperty", true, "OrganizerInfo", true,
            "AddAdditionalResponse", false, "AdditionalResponse", string.Empty, "TentativePendingApproval", true, "AllBookInPolicy", true,
            "AllRequestInPolicy", false, "AllRequestOutOfPolicy", false, "ResourceDelegates", new List<object>(), "BookInPolicy", new List<object>(),
            "RequestInPolicy", new List<object>(), "RequestOutOfPolicy", new List<object>());

        [CmdletHandler("Get-CalendarProcessing", "Set-CalendarProcessing")]
        static IEnumerable<object> CalendarProcessing(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state =>
            {
                var mailbox = id == null ? null : Generic.Find(state.Table("Mailbox"), id);
                if (mailbox == null)
                    return Generic.NotFound(call, id);
                var key = Values.Text(mailbox["Identity"]);
                var table = state.Table("CalendarProcessing");
                var settings = Generic.Find(table, key);
                // Every mailbox gets the same defaults here, with AutomateProcessing set to
                // AutoAccept. Exchange gives user mailboxes AutoUpdate and room and equipment
                // mailboxes AutoAccept.
                if (settings == null)
                    table.Add(settings = CalendarDefaults(key));
                if (call.Verb.Equals("Get", StringComparison.OrdinalIgnoreCase))
                    return new List<object> { Values.ToPSObject(settings) };
                Generic.Merge(settings, call.Parameters.Where(p => !new[] { "Identity", "Confirm", "DomainController" }.Contains(p.Key, StringComparer.OrdinalIgnoreCase)));
                return new List<object>();
            });
        }

        [CmdletHandler("Get-OutlookAnywhere", "Set-OutlookAnywhere")]
        static IEnumerable<object> OutlookAnywhere(Call call)
        {
            var server = ServerName(call);
            call.WithState(state => Seeded(state, "OutlookAnywhere", () => new[] { Bag("Identity", server + @"\Rpc (Default Web Site)", "Name", "Rpc (Default Web Site)",
                "Server", server, "InternalHostname", call.ConnectionKey, "ExternalHostname", null, "ExternalClientAuthenticationMethod", "Negotiate",
                "ClientAuthenticationMethod", "Basic", "SSLOffloading", true) }));
            return call.Generic();
        }

        [CmdletHandler("Get-ContentFilterConfig", "Set-ContentFilterConfig")]
        static IEnumerable<object> ContentFilterConfig(Call call)
        {
            call.WithState(state => Seeded(state, "ContentFilterConfig", () => new[] { Bag("Identity", "ContentFilterConfig", "Name", "ContentFilterConfig",
                "Enabled", true, "ExternalMailEnabled", true, "InternalMailEnabled", false, "BypassedSenders", new List<object>(), "BypassedRecipients", new List<object>()) }));
            return call.With("Identity", "ContentFilterConfig").Generic();
        }

        [CmdletHandler("Get-TransportAgent", "Enable-TransportAgent", "Disable-TransportAgent")]
        static IEnumerable<object> TransportAgent(Call call)
        {
            call.WithState(state => Seeded(state, "TransportAgent", () => new[] { "Transport Rule Agent", "Malware Agent", "Content Filter Agent",
                "Sender Filter Agent", "Recipient Filter Agent" }.Select((name, i) => Bag("Identity", name, "Name", name, "Enabled", true, "Priority", i + 1)).ToArray()));
            return call.Generic();
        }
    }
}
