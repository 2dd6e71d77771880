// Stand-in for the PowerShell runtime: what SharePoint Online and Skype for Business Online derive for the cmdlets of
// the Office 365 worker (020), in the tenant's state. SharePoint Online: a site checks its template against the web
// template table of its language and gets its status and usage; groups and users belong to a site (a user to some of
// its groups, its display name the directory's, MsolUser), and go with it. Skype Online: New-CsOnlineSession signs in
// to the tenant; each configuration is the tenant's "Global" one, the federation's allowed and blocked domains are
// lists of domains; Get-CsOnlineUser shows the Skype users (CsUser; Handlers/Skype.cs grants their policies).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Engine;
using System.Management.Automation.Runspaces;

namespace System.Management.Automation.Handlers
{
    internal static class Office365
    {
        /// <summary>The web templates per language: name, then title in English, German, French.</summary>
        static readonly string[][] WebTemplates =
        {
            new[] { "STS#0", "Team site (classic experience)", "Teamwebsite (klassische Oberfläche)", "Site d'équipe (expérience classique)" },
            new[] { "STS#3", "Team site (no Microsoft 365 group)", "Teamwebsite (keine Microsoft 365-Gruppe)", "Site d'équipe (aucun groupe Microsoft 365)" },
            new[] { "BLOG#0", "Blog", "Blog", "Blog" },
            new[] { "PROJECTSITE#0", "Project Site", "Projektwebsite", "Site de projet" },
            new[] { "COMMUNITY#0", "Community Site", "Communitywebsite", "Site communautaire" },
            new[] { "BDR#0", "Document Center", "Dokumentcenter", "Centre de documents" },
            new[] { "SITEPAGEPUBLISHING#0", "Communication site", "Kommunikationswebsite", "Site de communication" }
        };

        /// <summary>
        /// Only these three locale ids count as installed in this stub, while SharePoint Online
        /// offers many more languages.
        /// </summary>
        static readonly int[] Languages = { 1033, 1031, 1036 };

        static string Text(Call call, string name) => Values.Text(Values.Unwrap(call[name]));

        static bool Same(object left, object right) => string.Equals(Values.Text(left), Values.Text(right), StringComparison.OrdinalIgnoreCase);

        static List<object> Templates(string localeId) =>
            WebTemplates.Select(t => (object)Values.ToPSObject(new Dictionary<string, object>
            {
                ["Name"] = t[0], ["Title"] = t[1 + Array.IndexOf(Languages, int.Parse(localeId))], ["LocaleId"] = int.Parse(localeId),
                ["Compatibilitylevel"] = 15, ["IsCustomTemplate"] = false
            })).ToList();

        [CmdletHandler("Get-SPOWebTemplate")]
        static IEnumerable<object> GetWebTemplates(Call call)
        {
            var localeId = Text(call, "LocaleId");
            if (!Languages.Any(l => l.ToString() == localeId))
                return call.Error("The language " + localeId + " is not installed.", ErrorCategory.InvalidArgument, localeId);
            return Templates(localeId);
        }

        [CmdletHandler("New-SPOSite")]
        static IEnumerable<object> NewSite(Call call)
        {
            var localeId = call.Has("LocaleId") ? Text(call, "LocaleId") : "1033";
            if (call.Has("Template") && (!Languages.Any(l => l.ToString() == localeId) || !WebTemplates.Any(t => Same(t[0], call["Template"]))))
                return call.Error("The template " + Text(call, "Template") + " is not available for the language " + localeId + ".", ErrorCategory.InvalidArgument, call["Template"]);
            var created = call.Generic();
            if (created.Count > 0)
                call.WithState(state =>
                {
                    var site = Generic.Find(state.Table("SPOSite"), Text(call, "Url"));
                    site["LocaleId"] = localeId;
                    site["Status"] = "Active";
                    site["StorageUsageCurrent"] = 0;
                    site["ResourceUsageCurrent"] = 0;
                    site["Webs"] = 1;
                    site["Compatibilitylevel"] = 15;
                    site["IsHubSite"] = false;
                    site["IsGroup"] = !call.Has("Template");
                    site["IsTeamsConnected"] = false;
                    site["DistributionGroupQuota"] = null;
                    return site;
                });
            return created;
        }

        [CmdletHandler("Remove-SPOSite")]
        static IEnumerable<object> RemoveSite(Call call)
        {
            var removed = call.Errors.Count;
            var result = call.Generic();
            if (call.Errors.Count == removed)
                call.WithState(state =>
                {
                    var url = Generic.Identity(call);
                    state.Table("SPOSiteGroup").RemoveAll(g => Same(g["Site"], url));
                    return state.Table("SPOUser").RemoveAll(u => Same(u["Site"], url));
                });
            return result;
        }

        /// <summary>Runs the action on the site named by -Site (an error when there is none).</summary>
        static List<object> OnSite(Call call, Func<State, string, List<object>> action) => call.WithState(state =>
        {
            var url = Text(call, "Site");
            return Generic.Find(state.Table("SPOSite"), url) == null ? Generic.NotFound(call, url) : action(state, url);
        });

        static Dictionary<string, object> Group(State state, string url, object name) =>
            state.Table("SPOSiteGroup").FirstOrDefault(g => Same(g["Site"], url) && Same(g["Title"], name));

        static IEnumerable<object> Levels(Call call, string name) =>
            call[name] == null ? new object[0] : ((IEnumerable)(Values.ToStored(call[name]) as List<object> ?? new List<object> { Values.ToStored(call[name]) })).Cast<object>();

        [CmdletHandler("New-SPOSiteGroup")]
        static IEnumerable<object> NewSiteGroup(Call call) => OnSite(call, (state, url) =>
        {
            if (Group(state, url, call["Group"]) != null)
                return call.Error("The group " + Text(call, "Group") + " already exists on " + url + ".", ErrorCategory.ResourceExists, call["Group"]);
            var site = Generic.Find(state.Table("SPOSite"), url);
            var group = Values.NewBag();
            group["Site"] = url;
            group["Title"] = Text(call, "Group");
            group["LoginName"] = Text(call, "Group");
            group["Id"] = state.Table("SPOSiteGroup").Count + 1;
            group["OwnerTitle"] = site.TryGetValue("Owner", out var owner) ? owner : null;
            group["Roles"] = Levels(call, "PermissionLevels").ToList();
            group["Users"] = new List<object>();
            state.Table("SPOSiteGroup").Add(group);
            return new List<object> { Values.ToPSObject(group) };
        });

        [CmdletHandler("Get-SPOSiteGroup")]
        static IEnumerable<object> GetSiteGroups(Call call) => OnSite(call, (state, url) =>
        {
            var groups = state.Table("SPOSiteGroup").Where(g => Same(g["Site"], url) && (call["Group"] == null || Same(g["Title"], call["Group"]))).ToList();
            if (call["Group"] != null && groups.Count == 0)
                return Generic.NotFound(call, Text(call, "Group"));
            return groups.Select(g => (object)Values.ToPSObject(g)).ToList();
        });

        [CmdletHandler("Set-SPOSiteGroup", "Remove-SPOSiteGroup")]
        static IEnumerable<object> ChangeSiteGroup(Call call) => OnSite(call, (state, url) =>
        {
            var group = Group(state, url, Generic.Identity(call));
            if (group == null)
                return Generic.NotFound(call, Generic.Identity(call));
            if (call.Verb.Equals("Remove", StringComparison.OrdinalIgnoreCase))
            {
                state.Table("SPOSiteGroup").Remove(group);
                foreach (var user in state.Table("SPOUser").Where(u => Same(u["Site"], url)))
                    ((List<object>)user["Groups"]).RemoveAll(g => Same(g, group["Title"]));
                return new List<object>();
            }
            var roles = (List<object>)group["Roles"];
            roles.AddRange(Levels(call, "PermissionLevelsToAdd").Where(r => !roles.Any(o => Same(o, r))));
            foreach (var level in Levels(call, "PermissionLevelsToRemove"))
                roles.RemoveAll(r => Same(r, level));
            return new List<object>();
        });

        [CmdletHandler("New-SPOUser", "Add-SPOUser")]
        static IEnumerable<object> AddUser(Call call) => OnSite(call, (state, url) =>
        {
            var group = Group(state, url, call["Group"]);
            if (group == null)
                return Generic.NotFound(call, Text(call, "Group"));
            var login = Text(call, "LoginName");
            var user = state.Table("SPOUser").FirstOrDefault(u => Same(u["Site"], url) && Same(u["LoginName"], login));
            if (user == null)
            {
                var account = Generic.Find(state.Table("MsolUser"), login);
                user = Values.NewBag();
                user["Site"] = url;
                user["LoginName"] = login;
                user["DisplayName"] = account != null && account.TryGetValue("DisplayName", out var name) ? name : login.Split('@')[0];
                user["Groups"] = new List<object>();
                state.Table("SPOUser").Add(user);
            }
            var groups = (List<object>)user["Groups"];
            if (groups.Any(g => Same(g, group["Title"])))
                return call.Error("The user " + login + " is already in the group " + group["Title"] + ".", ErrorCategory.ResourceExists, login);
            groups.Add(group["Title"]);
            ((List<object>)group["Users"]).Add(login);
            return new List<object> { Values.ToPSObject(user) };
        });

        [CmdletHandler("Remove-SPOUser")]
        static IEnumerable<object> RemoveUser(Call call) => OnSite(call, (state, url) =>
        {
            var login = Text(call, "LoginName");
            var user = state.Table("SPOUser").FirstOrDefault(u => Same(u["Site"], url) && Same(u["LoginName"], login));
            var groups = state.Table("SPOSiteGroup").Where(g => Same(g["Site"], url) && (call["Group"] == null || Same(g["Title"], call["Group"]))).ToList();
            if (user == null || (call["Group"] != null && !((List<object>)user["Groups"]).Any(g => Same(g, call["Group"]))))
                return Generic.NotFound(call, login);
            foreach (var group in groups)
            {
                ((List<object>)group["Users"]).RemoveAll(u => Same(u, login));
                ((List<object>)user["Groups"]).RemoveAll(g => Same(g, group["Title"]));
            }
            if (call["Group"] == null)
                state.Table("SPOUser").Remove(user);
            return new List<object>();
        });

        [CmdletHandler("Get-SPOUser")]
        static IEnumerable<object> GetUsers(Call call) => OnSite(call, (state, url) =>
        {
            if (call["Group"] != null && Group(state, url, call["Group"]) == null)
                return Generic.NotFound(call, Text(call, "Group"));
            var users = state.Table("SPOUser").Where(u => Same(u["Site"], url)
                && (call["Group"] == null || ((List<object>)u["Groups"]).Any(g => Same(g, call["Group"])))
                && (call["LoginName"] == null || Same(u["LoginName"], call["LoginName"]))).ToList();
            if (call["LoginName"] != null && users.Count == 0)
                return Generic.NotFound(call, Text(call, "LoginName"));
            return users.Select(u => (object)Values.ToPSObject(u)).ToList();
        });

        [CmdletHandler("New-CsOnlineSession")]
        static IEnumerable<object> NewOnlineSession(Call call)
        {
            var credential = Values.Unwrap(call["Credential"]) as PSCredential;
            var created = new PSSession(++call.Session.LastSessionId, Connections.SignIn("admin.online.lync.com", credential));
            call.Session.Sessions.Add(created);
            return new object[] { created };
        }

        /// <summary>The tenant's configurations, each one "Global" object that exists from the start.</summary>
        static readonly Dictionary<string, Dictionary<string, object>> Configurations = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase)
        {
            ["CsTenantFederationConfiguration"] = new Dictionary<string, object>
            {
                ["AllowFederatedUsers"] = true, ["AllowPublicUsers"] = true, ["TreatDiscoveredPartnersAsUnverified"] = false,
                ["SharedSipAddressSpace"] = false, ["AllowedDomains"] = new List<object>(), ["BlockedDomains"] = new List<object>()
            },
            ["CsPrivacyConfiguration"] = new Dictionary<string, object>
            {
                ["EnablePrivacyMode"] = false, ["AutoInitiateContacts"] = true, ["PublishLocationDataDefault"] = true,
                ["DisplayPublishedPhotoDefault"] = true
            },
            ["CsMeetingConfiguration"] = new Dictionary<string, object> { ["LogoImage"] = string.Empty, ["LogoUrl"] = string.Empty },
            ["CsPushNotificationConfiguration"] = new Dictionary<string, object> { ["PushNotificationServiceAccessEnabled"] = true }
        };

        [CmdletHandler("Get-CsTenantFederationConfiguration", "Set-CsTenantFederationConfiguration", "Get-CsPrivacyConfiguration",
            "Set-CsPrivacyConfiguration", "Get-CsMeetingConfiguration", "Set-CsMeetingConfiguration",
            "Get-CsPushNotificationConfiguration", "Set-CsPushNotificationConfiguration")]
        static IEnumerable<object> Configuration(Call call)
        {
            call.WithState(state =>
            {
                var table = state.Table(call.Noun);
                if (table.Count == 0)
                {
                    var global = Values.NewBag();
                    global["Identity"] = "Global";
                    foreach (var p in Configurations[call.Noun]) global[p.Key] = p.Value;
                    table.Add(global);
                }
                return table;
            });
            if (string.IsNullOrEmpty(Generic.Identity(call)))
                call = call.With("Identity", "Global");
            if (!call.Verb.Equals("Set", StringComparison.OrdinalIgnoreCase) || !Same(call.Noun, "CsTenantFederationConfiguration"))
                return call.Generic();
            var lists = new Dictionary<string, string> { ["AllowedDomainsAsAList"] = "AllowedDomains", ["BlockedDomains"] = "BlockedDomains" };
            foreach (var list in lists.Where(l => call.Has(l.Key)))
            {
                var error = call.WithState(state => Domains(call, Generic.Find(state.Table(call.Noun), Generic.Identity(call)), list.Value, Values.Unwrap(call[list.Key]) as IDictionary));
                if (error != null)
                    return error;
                call.Parameters.Remove(list.Key);
            }
            return call.Generic();
        }

        /// <summary>Adds (@{Add=...}) and removes (@{Remove=...}) domains of the list; a domain listed twice, or not listed, is an error.</summary>
        static List<object> Domains(Call call, Dictionary<string, object> configuration, string name, IDictionary change)
        {
            var domains = (List<object>)configuration[name];
            foreach (DictionaryEntry entry in change ?? new Hashtable())
                foreach (var domain in Values.ToStored(entry.Value) as List<object> ?? new List<object> { Values.ToStored(entry.Value) })
                {
                    var listed = domains.Cast<Dictionary<string, object>>().FirstOrDefault(d => Same(d["Domain"], domain));
                    var add = Same(entry.Key, "Add");
                    if (add == (listed != null))
                        return call.Error("The domain " + domain + (add ? " is already" : " is not") + " in " + name + ".", add ? ErrorCategory.ResourceExists : ErrorCategory.ObjectNotFound, domain);
                    if (add)
                        domains.Add(new Dictionary<string, object> { ["Domain"] = domain });
                    else
                        domains.Remove(listed);
                }
            return null;
        }

        [CmdletHandler("Get-CsTenant")]
        static IEnumerable<object> GetTenant(Call call) => call.WithState(state =>
        {
            var table = state.Table("CsTenant");
            if (table.Count == 0)
                table.Add(new Dictionary<string, object>
                {
                    ["TenantId"] = Guid.NewGuid().ToString(), ["DisplayName"] = call.ConnectionKey, ["Description"] = string.Empty,
                    ["ExperiencePolicy"] = string.Empty, ["IsMNC"] = false, ["RegistrarPool"] = string.Empty
                });
            return new List<object> { Values.ToPSObject(table[0]) };
        });

        /// <summary>A Skype user (CsUser, as Enable-CsUser makes it) as Get-CsOnlineUser shows it: each policy it was not granted is empty.</summary>
        static object AsOnlineUser(Dictionary<string, object> user)
        {
            var online = Values.NewBag();
            foreach (var p in new[] { "VoicePolicy", "TenantDialPlan", "ConferencingPolicy", "ExternalAccessPolicy", "ArchivingPolicy",
                "LocationPolicy", "ClientPolicy", "MobilityPolicy" })
                online[p] = null;
            online["AudioVideoDisabled"] = false;
            foreach (var p in user) online[p.Key] = p.Value;
            return Values.ToPSObject(online);
        }

        [CmdletHandler("Get-CsOnlineUser")]
        static IEnumerable<object> GetOnlineUser(Call call) => call.WithState(state =>
        {
            var id = Generic.Identity(call);
            var users = id == null ? state.Table("CsUser") : new[] { Generic.Find(state.Table("CsUser"), id) }.Where(u => u != null).ToList();
            return id != null && users.Count == 0 ? Generic.NotFound(call, id) : users.Select(AsOnlineUser).ToList();
        });
    }
}
