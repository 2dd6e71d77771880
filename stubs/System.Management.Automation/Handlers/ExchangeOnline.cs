// Stand-in for the PowerShell runtime: what Exchange Online and MSOnline derive for the Office 365 worker (020), on top
// of the generic store. MSOnline: a new domain is Unverified (Managed) until Confirm-MsolDomain verifies it, and
// Get-MsolDomainVerificationDns gives the TXT record to publish, its text derived from the domain name. Exchange Online:
// a migration batch takes its users from its CSV data and needs its source endpoint; Start-MigrationBatch sets it
// Syncing and Complete-MigrationBatch Completing, and each read moves it on for the next one (Synced, Completed). Public
// folders and calendar processing are Exchange's own (Handlers/ExchangeRecipients.cs, ExchangeResources.cs).
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Engine;
using System.Security.Cryptography;
using System.Text;

namespace System.Management.Automation.Handlers
{
    internal static class ExchangeOnline
    {
        static string Text(Call call, string name) => Values.Text(Values.Unwrap(call[name]));

        static bool Same(object left, object right) => string.Equals(Values.Text(left), Values.Text(right), StringComparison.OrdinalIgnoreCase);

        [CmdletHandler("New-MsolDomain")]
        static IEnumerable<object> NewDomain(Call call)
        {
            var created = call.Generic();
            return created.Count == 0 ? created : call.WithState(state =>
            {
                var domain = Generic.Find(state.Table("MsolDomain"), Text(call, "Name"));
                domain["Status"] = "Unverified";
                domain["Authentication"] = "Managed";
                return new List<object> { Values.ToPSObject(domain) };
            });
        }

        /// <summary>-DomainName names the domain, as -Identity does elsewhere.</summary>
        [CmdletHandler("Get-MsolDomain", "Remove-MsolDomain")]
        static IEnumerable<object> Domain(Call call) => (call.Has("DomainName") ? call.With("Identity", call["DomainName"]) : call).Generic();

        /// <summary>Runs the action on the domain named by -DomainName (an error when there is none).</summary>
        static List<object> OnDomain(Call call, Func<Dictionary<string, object>, List<object>> action) => call.WithState(state =>
        {
            var domain = Generic.Find(state.Table("MsolDomain"), Text(call, "DomainName"));
            return domain == null ? Generic.NotFound(call, Text(call, "DomainName")) : action(domain);
        });

        [CmdletHandler("Confirm-MsolDomain")]
        static IEnumerable<object> ConfirmDomain(Call call) => OnDomain(call, domain =>
        {
            if (Same(domain["Status"], "Verified"))
                return call.Error("The domain " + domain["Name"] + " is already verified.", ErrorCategory.InvalidOperation, domain["Name"]);
            domain["Status"] = "Verified";
            return new List<object> { Values.ToPSObject(domain) };
        });

        [CmdletHandler("Get-MsolDomainVerificationDns")]
        static IEnumerable<object> VerificationDns(Call call) => OnDomain(call, domain =>
        {
            if (Same(domain["Status"], "Verified"))
                return call.Error("The domain " + domain["Name"] + " is already verified.", ErrorCategory.InvalidOperation, domain["Name"]);
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Values.Text(domain["Name"]).ToLowerInvariant()));
                var code = "ms" + (BitConverter.ToUInt32(hash, 0) % 100000000).ToString("D8");
                var record = Values.NewBag();
                record["Label"] = code + "." + domain["Name"];
                record["Text"] = "MS=" + code;
                record["Ttl"] = 3600;
                return new List<object> { Values.ToPSObject(record) };
            }
        });

        [CmdletHandler("New-MigrationBatch")]
        static IEnumerable<object> NewBatch(Call call)
        {
            var endpoint = Text(call, "SourceEndpoint");
            if (call.WithState(state => Generic.Find(state.Table("MigrationEndpoint"), endpoint)) == null)
                return Generic.NotFound(call, endpoint);
            var csv = Values.Unwrap(call["CSVData"]) as byte[] ?? new byte[0];
            var lines = Encoding.UTF8.GetString(csv).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(l => l.Split(',')[0].Trim()).ToList();
            if (lines.Count == 0)
                return call.Error("The CSV data lists no user to migrate.", ErrorCategory.InvalidArgument, Text(call, "Name"));
            call.Parameters.Remove("CSVData");
            var created = call.Generic();
            if (created.Count == 0)
                return created;
            return call.WithState(state =>
            {
                var batch = Generic.Find(state.Table("MigrationBatch"), Text(call, "Name"));
                batch["Status"] = "Created";
                batch["TotalCount"] = lines.Count;
                batch["SyncedCount"] = batch["FinalizedCount"] = batch["FailedCount"] = 0;
                batch["MigrationType"] = "ExchangeRemoteMove";
                batch["BatchDirection"] = "Onboarding";
                batch["CreationDateTime"] = DateTime.UtcNow.ToString("u");
                foreach (var line in lines)
                {
                    var user = Values.NewBag();
                    user["Identity"] = user["EmailAddress"] = line;
                    user["BatchId"] = batch["Name"];
                    user["Status"] = user["State"] = "Queued";
                    user["SyncedItemCount"] = user["SkippedItemCount"] = 0;
                    state.Table("MigrationUser").Add(user);
                }
                return new List<object> { Values.ToPSObject(batch) };
            });
        }

        /// <summary>Sets the batch and its users to the status; the batch must be in one of the states named.</summary>
        static List<object> Move(Call call, Dictionary<string, object> batch, State state, string status, params string[] from)
        {
            if (!from.Any(f => Same(batch["Status"], f)))
                return call.Error("The migration batch " + batch["Name"] + " is " + batch["Status"] + "; it can't be set to " + status + ".", ErrorCategory.InvalidOperation, batch["Name"]);
            batch["Status"] = status;
            if (status == "Syncing")
                batch["StartDateTime"] = DateTime.UtcNow.ToString("u");
            if (status == "Synced")
                batch["SyncedCount"] = batch["TotalCount"];
            if (status == "Completed")
                batch["FinalizedCount"] = batch["TotalCount"];
            foreach (var user in state.Table("MigrationUser").Where(u => Same(u["BatchId"], batch["Name"])))
                user["Status"] = user["State"] = status;
            return new List<object>();
        }

        static List<object> OnBatch(Call call, Func<Dictionary<string, object>, State, List<object>> action) => call.WithState(state =>
        {
            var batch = Generic.Find(state.Table("MigrationBatch"), Generic.Identity(call));
            return batch == null ? Generic.NotFound(call, Generic.Identity(call)) : action(batch, state);
        });

        [CmdletHandler("Start-MigrationBatch")]
        static IEnumerable<object> StartBatch(Call call) => OnBatch(call, (batch, state) => Move(call, batch, state, "Syncing", "Created", "Stopped", "Failed"));

        [CmdletHandler("Complete-MigrationBatch")]
        static IEnumerable<object> CompleteBatch(Call call) => OnBatch(call, (batch, state) => Move(call, batch, state, "Completing", "Synced"));

        /// <summary>Answers the batches as they are, then moves each Syncing or Completing one on for the next read.</summary>
        [CmdletHandler("Get-MigrationBatch")]
        static IEnumerable<object> GetBatches(Call call)
        {
            var batches = call.Generic();
            call.WithState(state =>
            {
                foreach (var batch in state.Table("MigrationBatch").Where(b => batches.Any(r => Same(Values.Property(r, "Identity"), b["Identity"]))))
                    if (Same(batch["Status"], "Syncing") || Same(batch["Status"], "Completing"))
                        Move(call, batch, state, Same(batch["Status"], "Syncing") ? "Synced" : "Completed", Values.Text(batch["Status"]));
                return state;
            });
            return batches;
        }

        [CmdletHandler("Remove-MigrationBatch")]
        static IEnumerable<object> RemoveBatch(Call call) => OnBatch(call, (batch, state) =>
        {
            if (Same(batch["Status"], "Syncing") || Same(batch["Status"], "Completing"))
                return call.Error("The migration batch " + batch["Name"] + " is " + batch["Status"] + " and can't be removed.", ErrorCategory.InvalidOperation, batch["Name"]);
            state.Table("MigrationBatch").Remove(batch);
            state.Table("MigrationUser").RemoveAll(u => Same(u["BatchId"], batch["Name"]));
            return new List<object>();
        });
    }
}
