// Stand-in for the PowerShell runtime: the SharePoint farm behind a host (014 SharePointPowerShellBase). What every
// farm holds (web applications, languages, web templates per language, the permission levels and groups a new site
// collection is made with) comes from the data file Handlers/SharePoint.txt; sites, subsites, users and groups are
// kept per farm in the connection's state. The shell names the account it works as in -Identity (a claim, i:0...|
// login) before any object identity; commands on a site name it in -Site or -Url, else the shell's $site names it.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation.Engine;
using System.Security.Cryptography;
using System.Text;

namespace System.Management.Automation.Handlers
{
    /// <summary>
    /// Imitates SharePoint management cmdlets with handlers that read and change a per-connection
    /// state of site collections, subsites, users and groups. Farm-wide rows come from a
    /// tab-separated data file whose first column names the kind of row. Handlers that act on a
    /// site go through WithSite, which finds the site from -Site, -Url or the shell's $site
    /// variable and runs the action inside call.WithState. Group handlers narrow that further to
    /// one group through InGroup. URLs are compared case-insensitively with trailing slashes
    /// trimmed, and logins by the part after the last '|'. Remove-SPSite also drops the subsite,
    /// user and group rows whose Site matches the removed URL.
    /// </summary>
    internal static class SharePoint
    {
        static List<string[]> Data(string kind) =>
            File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(SharePoint).Assembly.Location), "Handlers", "SharePoint.txt"))
                .Where(l => l.StartsWith(kind + "\t")).Select(l => l.Split('\t').Skip(1).ToArray()).ToList();

        static PSObject Out(params object[] namesAndValues)
        {
            var o = new PSObject();
            for (var i = 0; i < namesAndValues.Length; i += 2)
                o.Properties.Add(new PSNoteProperty((string)namesAndValues[i], namesAndValues[i + 1]));
            return o;
        }

        static string Text(Call call, string name) => call[name] == null ? null : Values.Text(Values.Unwrap(call[name]));

        /// <summary>The object the call names: -Identity, unless it is the claim of the account the shell works as.</summary>
        static string Target(Call call)
        {
            var id = Text(call, "Identity");
            return id != null && id.StartsWith("i:0", StringComparison.OrdinalIgnoreCase) && id.Contains("|") ? null : id;
        }

        static string UrlKey(string url) => (url ?? string.Empty).TrimEnd('/').ToLowerInvariant();

        /// <summary>A login however encoded (claim or not), as the farm compares it.</summary>
        static string LoginKey(object login)
        {
            var text = Values.Text(login);
            return text.Substring(text.LastIndexOf('|') + 1).ToLowerInvariant();
        }

        static Dictionary<string, object> Row(State state, string noun, string site, string key, string value) =>
            state.Table(noun).FirstOrDefault(r => UrlKey(Values.Text(r["Site"])) == UrlKey(site) &&
                (key == "LoginName" ? LoginKey(r[key]) == LoginKey(value) : string.Equals(Values.Text(r[key]), value, StringComparison.OrdinalIgnoreCase)));

        static IEnumerable<object> WithSite(Call call, Func<State, Dictionary<string, object>, List<object>> action)
        {
            var url = Text(call, "Site") ?? Text(call, "Url") ?? (call.Session.Variables.TryGetValue("site", out var site) ? Values.Text(site) : null);
            return call.WithState(state =>
            {
                var site = state.Table("SPSite").FirstOrDefault(s => UrlKey(Values.Text(s["Url"])) == UrlKey(url));
                return site == null ? call.Error("The site " + url + " could not be found on '" + call.ConnectionKey + "'.", ErrorCategory.ObjectNotFound, url) : action(state, site);
            });
        }

        static PSObject Roles(Dictionary<string, object> site, object names)
        {
            var wanted = ((IEnumerable)names).Cast<object>().Select(Values.Text).ToList();
            var roles = ((IEnumerable)site["Roles"]).Cast<Dictionary<string, object>>().Where(r => wanted.Contains(Values.Text(r["Name"])));
            return new PSObject(new Collection<PSObject>(roles.Select(r => Out("Name", r["Name"], "RoleType", r["RoleType"], "Description", r["Description"])).ToList()));
        }

        static PSObject UserOut(Dictionary<string, object> site, Dictionary<string, object> u) =>
            Out("LoginName", u["LoginName"], "UserLogin", LoginKey(u["LoginName"]), "DisplayName", u["DisplayName"], "Email", u["Email"],
                "IsEmailEnabled", u["IsEmailEnabled"], "LookupEnabled", u["LookupEnabled"], "Roles", Roles(site, u["Roles"]));

        static PSObject GroupOut(Dictionary<string, object> site, Dictionary<string, object> g) =>
            Out("Name", g["Name"], "Description", g["Description"], "Owner", g["Owner"], "OwnerName", g["OwnerName"], "Email", g["Email"],
                "Users", new PSObject(string.Join(";", ((IEnumerable)g["Users"]).Cast<object>().Select(Values.Text))), "Roles", Roles(site, g["Roles"]));

        static Guid IdOf(string text) => new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text.ToLowerInvariant())));

        [CmdletHandler("Get-SPFarm")]
        static IEnumerable<object> Farm(Call call) => new object[] { Out("Id", IdOf(call.ConnectionKey), "Name", call.ConnectionKey) };

        /// <summary>The shell admins: the account the connection signed in with, a member through the all-users claim.</summary>
        [CmdletHandler("Get-SPShellAdmin")]
        static IEnumerable<object> ShellAdmins(Call call) =>
            new object[] { Out("Identity", "C:0(.s|true", "Name", call.Session.Connection?.Credential?.UserName, "IsSiteAdmin", true) };

        [CmdletHandler("Get-SPWebApplication")]
        static IEnumerable<object> WebApplications(Call call) =>
            Data("webapplication").Select(a => a[1].Replace("{host}", call.ConnectionKey)).Select((url, i) => (object)Out("Id", IdOf(url).ToString(),
                "DisplayName", Data("webapplication")[i][0], "URLs", new[] { new PSObject(new Collection<PSObject> { new PSObject(url) }) }));

        [CmdletHandler("Get-SPLocale")]
        static IEnumerable<object> Locales(Call call) => Data("locale").Select(l => (object)Out("LCID", int.Parse(l[0]), "DisplayName", l[1]));

        /// <summary>The web templates of the language the first argument (or -Language) names.</summary>
        [CmdletHandler("Get-SPWebTemplate")]
        static IEnumerable<object> Templates(Call call)
        {
            // The first positional argument is read as the language here, while in SharePoint the
            // first position of Get-SPWebTemplate is -Identity.
            var lcid = Values.Text(Values.Unwrap(call.Positional.FirstOrDefault() ?? call["Language"] ?? 1033));
            return Data("template").Where(t => t[0] == lcid).Select(t => (object)Out("Name", t[1], "ID", int.Parse(t[2]), "Title", t[3],
                "DisplayCategory", t[4], "IsHidden", bool.Parse(t[5]), "Description", t[6], "LocaleId", int.Parse(t[0])));
        }

        static bool TemplateExists(string name, string lcid) => name == null || Data("template").Any(t => t[1].Equals(name, StringComparison.OrdinalIgnoreCase) && (lcid == null || t[0] == lcid));

        /// <summary>
        /// A site collection under one of the farm's web applications, made with the permission levels and the groups
        /// "&lt;title&gt; Owners/Members/Visitors" of the data file, owned by the first administrator login.
        /// </summary>
        [CmdletHandler("New-SPSite")]
        static IEnumerable<object> NewSite(Call call)
        {
            var url = Text(call, "Url");
            var template = Text(call, "WebTemplate") ?? Text(call, "Template");
            if (string.IsNullOrEmpty(url) || !Data("webapplication").Any(a => UrlKey(url).StartsWith(UrlKey(a[1].Replace("{host}", call.ConnectionKey)) + "/")))
                return call.Error("New-SPSite: " + url + " is not under a web application of '" + call.ConnectionKey + "'.", ErrorCategory.InvalidArgument, url);
            if (!TemplateExists(template, null))
                return call.Error("New-SPSite: the web template " + template + " does not exist.", ErrorCategory.ObjectNotFound, template);
            return call.WithState(state =>
            {
                var sites = state.Table("SPSite");
                if (sites.Any(s => UrlKey(Values.Text(s["Url"])) == UrlKey(url)))
                    return call.Error("Another site already exists at " + url + ".", ErrorCategory.ResourceExists, url);
                var title = Text(call, "Title") ?? url.TrimEnd('/').Split('/').Last();
                // A missing -OwnerAlias gives an empty owner here, where the real New-SPSite
                // requires that parameter.
                var owner = (Text(call, "OwnerAlias") ?? string.Empty).Split(',')[0];
                var site = Values.NewBag();
                site["Url"] = url; site["Title"] = title; site["Template"] = template; site["Owner"] = owner;
                site["OwnerName"] = Text(call, "OwnerName"); site["OwnerEmail"] = Text(call, "OwnerEmail");
                // Quota sizes and the content database are only stored as the text given; unlike
                // SharePoint, nothing here checks or enforces them.
                site["MaxSize"] = Text(call, "MaxSize"); site["WarningSize"] = Text(call, "WarningSize"); site["ContentDatabase"] = Text(call, "ContentDatabase");
                site["Roles"] = Data("role").Select(r => (object)new Dictionary<string, object> { ["Name"] = r[0], ["RoleType"] = r[1], ["Description"] = r[2] }).ToList();
                sites.Add(site);
                foreach (var g in Data("group"))
                    state.Table("SPGroup").Add(Group(url, title + " " + g[0], "Use this group to grant people " + g[1] + " permissions to the site: " + title, owner, g[1]));
                return new List<object> { Out("Url", url, "Title", title, "Owner", owner) };
            });
        }

        static Dictionary<string, object> Group(string site, string name, string description, string owner, string role)
        {
            var group = Values.NewBag();
            group["Site"] = site; group["Name"] = name; group["Description"] = description; group["Owner"] = owner;
            group["OwnerName"] = null; group["Email"] = null; group["Users"] = new List<object>();
            group["Roles"] = role == null ? new List<object>() : new List<object> { role };
            return group;
        }

        [CmdletHandler("Get-SPSite")]
        static IEnumerable<object> Sites(Call call)
        {
            var url = Target(call);
            return call.WithState(state =>
            {
                var sites = state.Table("SPSite").Where(s => url == null || UrlKey(Values.Text(s["Url"])) == UrlKey(url)).ToList();
                return url != null && sites.Count == 0 ? Generic.NotFound(call, url) :
                    sites.Select(s => (object)Out("Url", s["Url"], "Title", s["Title"], "Owner", s["Owner"], "Template", s["Template"])).ToList();
            });
        }

        /// <summary>The site collection with its subsites, users and groups.</summary>
        [CmdletHandler("Remove-SPSite")]
        static IEnumerable<object> RemoveSite(Call call) => WithSite(call.With("Site", Target(call)), (state, site) =>
        {
            var url = UrlKey(Values.Text(site["Url"]));
            state.Table("SPSite").Remove(site);
            foreach (var noun in new[] { "SPWeb", "SPUser", "SPGroup" })
                state.Table(noun).RemoveAll(r => UrlKey(Values.Text(r["Site"])) == url);
            return new List<object> { Out("Url", site["Url"], "Title", site["Title"]) };
        });

        /// <summary>A subsite under the site collection whose URL its own begins with, of a template of its language.</summary>
        [CmdletHandler("New-SPWeb")]
        static IEnumerable<object> NewWeb(Call call)
        {
            var url = Text(call, "Url");
            var template = Text(call, "Template");
            var lcid = Text(call, "Language");
            if (!TemplateExists(template, lcid == "0" ? null : lcid))
                return call.Error("New-SPWeb: the web template " + template + " does not exist for language " + lcid + ".", ErrorCategory.ObjectNotFound, template);
            return call.WithState(state =>
            {
                var site = state.Table("SPSite").Where(s => UrlKey(url).StartsWith(UrlKey(Values.Text(s["Url"])) + "/")).OrderByDescending(s => Values.Text(s["Url"]).Length).FirstOrDefault();
                if (site == null)
                    return call.Error("New-SPWeb: no site collection holds " + url + ".", ErrorCategory.ObjectNotFound, url);
                if (state.Table("SPWeb").Any(w => UrlKey(Values.Text(w["Url"])) == UrlKey(url)))
                    return call.Error("A website already exists at " + url + ".", ErrorCategory.ResourceExists, url);
                var web = Values.NewBag();
                web["Site"] = site["Url"]; web["Url"] = url; web["Title"] = Text(call, "Title"); web["Template"] = template; web["Language"] = lcid;
                state.Table("SPWeb").Add(web);
                return new List<object> { Out("Url", url, "Title", web["Title"], "ServerRelativeUrl", new Uri(url).AbsolutePath) };
            });
        }

        [CmdletHandler("Remove-SPWeb")]
        static IEnumerable<object> RemoveWeb(Call call)
        {
            var url = Target(call);
            return call.WithState(state =>
            {
                var webs = state.Table("SPWeb");
                var web = webs.FirstOrDefault(w => UrlKey(Values.Text(w["Url"])) == UrlKey(url));
                if (web == null)
                    return Generic.NotFound(call, url);
                webs.RemoveAll(w => UrlKey(Values.Text(w["Url"])) == UrlKey(url) || UrlKey(Values.Text(w["Url"])).StartsWith(UrlKey(url) + "/"));
                return new List<object> { Out("Url", web["Url"], "Title", web["Title"]) };
            });
        }

        [CmdletHandler("Get-SPRole")]
        static IEnumerable<object> SiteRoles(Call call) =>
            WithSite(call, (state, site) => ((Collection<PSObject>)Roles(site, ((IEnumerable)site["Roles"]).Cast<Dictionary<string, object>>().Select(r => r["Name"])).BaseObject).Cast<object>().ToList());

        static Dictionary<string, object> AddUser(State state, Dictionary<string, object> site, object login, object displayName, object email)
        {
            var user = Row(state, "SPUser", Values.Text(site["Url"]), "LoginName", Values.Text(login));
            if (user != null)
                return user;
            user = Values.NewBag();
            user["Site"] = site["Url"]; user["LoginName"] = Values.Text(login); user["DisplayName"] = displayName ?? LoginKey(login);
            user["Email"] = email; user["IsEmailEnabled"] = null; user["LookupEnabled"] = null; user["Roles"] = new List<object>();
            state.Table("SPUser").Add(user);
            return user;
        }

        [CmdletHandler("New-SPUser")]
        static IEnumerable<object> NewUser(Call call) => WithSite(call, (state, site) =>
            Row(state, "SPUser", Values.Text(site["Url"]), "LoginName", Text(call, "LoginName")) != null
                ? call.Error("The user " + Text(call, "LoginName") + " is already a user of " + site["Url"] + ".", ErrorCategory.ResourceExists, Text(call, "LoginName"))
                : new List<object> { UserOut(site, AddUser(state, site, Text(call, "LoginName"), Text(call, "DisplayName"), Text(call, "Email"))) });

        /// <summary>The users of the site, or the one -LoginName names (none: nothing, no error).</summary>
        [CmdletHandler("Get-SPUser")]
        static IEnumerable<object> Users(Call call) => WithSite(call, (state, site) =>
            state.Table("SPUser").Where(u => UrlKey(Values.Text(u["Site"])) == UrlKey(Values.Text(site["Url"])) &&
                (call["LoginName"] == null || LoginKey(u["LoginName"]) == LoginKey(Text(call, "LoginName")))).Select(u => (object)UserOut(site, u)).ToList());

        /// <summary>The user leaves the site and its groups.</summary>
        [CmdletHandler("Remove-SPUser")]
        static IEnumerable<object> RemoveUser(Call call) => WithSite(call, (state, site) =>
        {
            var user = Row(state, "SPUser", Values.Text(site["Url"]), "LoginName", Text(call, "LoginName"));
            if (user == null)
                return Generic.NotFound(call, Text(call, "LoginName"));
            state.Table("SPUser").Remove(user);
            foreach (var g in state.Table("SPGroup").Where(g => UrlKey(Values.Text(g["Site"])) == UrlKey(Values.Text(site["Url"]))))
                ((List<object>)g["Users"]).RemoveAll(u => LoginKey(u) == LoginKey(user["LoginName"]));
            return new List<object> { UserOut(site, user) };
        });

        /// <summary>-AddRole/-RemoveRole change the user's permission levels; -Property "{Name=value;...}" sets its properties.</summary>
        [CmdletHandler("Set-SPUser")]
        static IEnumerable<object> SetUser(Call call) => WithSite(call, (state, site) =>
        {
            var user = Row(state, "SPUser", Values.Text(site["Url"]), "LoginName", Text(call, "LoginName"));
            if (user == null)
                return Generic.NotFound(call, Text(call, "LoginName"));
            var error = ChangeRoles(call, site, (List<object>)user["Roles"]);
            if (error != null)
                return error;
            foreach (var pair in (Text(call, "Property") ?? string.Empty).Trim('{', '}').Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2)))
                if (!pair[0].Equals("LoginName", StringComparison.OrdinalIgnoreCase))
                    user[pair[0]] = pair.Length > 1 ? pair[1] : null;
            return new List<object> { UserOut(site, user) };
        });

        static List<object> ChangeRoles(Call call, Dictionary<string, object> site, List<object> roles)
        {
            foreach (var change in new[] { "AddRole", "RemoveRole" }.Where(call.Has))
            {
                var role = Text(call, change);
                if (!((IEnumerable)site["Roles"]).Cast<Dictionary<string, object>>().Any(r => Values.Text(r["Name"]).Equals(role, StringComparison.OrdinalIgnoreCase)))
                    return call.Error("The permission level " + role + " does not exist on " + site["Url"] + ".", ErrorCategory.ObjectNotFound, role);
                roles.RemoveAll(r => Values.Text(r).Equals(role, StringComparison.OrdinalIgnoreCase));
                if (change == "AddRole")
                    roles.Add(((IEnumerable)site["Roles"]).Cast<Dictionary<string, object>>().Select(r => Values.Text(r["Name"])).First(n => n.Equals(role, StringComparison.OrdinalIgnoreCase)));
            }
            return null;
        }

        /// <summary>A group of the site; its permission level is the site's level that -PermissionLevel's text names.</summary>
        [CmdletHandler("New-SPGroup")]
        static IEnumerable<object> NewGroup(Call call) => WithSite(call, (state, site) =>
        {
            var name = Text(call, "Name");
            if (Row(state, "SPGroup", Values.Text(site["Url"]), "Name", name) != null)
                return call.Error("The specified name is already in use: " + name + ".", ErrorCategory.ResourceExists, name);
            var level = Text(call, "PermissionLevel") ?? string.Empty;
            var role = ((IEnumerable)site["Roles"]).Cast<Dictionary<string, object>>().Select(r => Values.Text(r["Name"]))
                .FirstOrDefault(r => level.Split(' ', '+').Contains(r, StringComparer.OrdinalIgnoreCase));
            var group = Group(Values.Text(site["Url"]), name, Text(call, "Description"), Text(call, "Owner"), role);
            state.Table("SPGroup").Add(group);
            return new List<object> { GroupOut(site, group) };
        });

        [CmdletHandler("Get-SPGroup")]
        static IEnumerable<object> Groups(Call call) => WithSite(call, (state, site) =>
        {
            var name = Target(call);
            var groups = state.Table("SPGroup").Where(g => UrlKey(Values.Text(g["Site"])) == UrlKey(Values.Text(site["Url"])) &&
                (name == null || Values.Text(g["Name"]).Equals(name, StringComparison.OrdinalIgnoreCase))).ToList();
            return name != null && groups.Count == 0 ? Generic.NotFound(call, name) : groups.Select(g => (object)GroupOut(site, g)).ToList();
        });

        [CmdletHandler("Remove-SPGroup")]
        static IEnumerable<object> RemoveGroup(Call call) => InGroup(call, (state, site, group) =>
        {
            state.Table("SPGroup").Remove(group);
            return new List<object> { GroupOut(site, group) };
        });

        static IEnumerable<object> InGroup(Call call, Func<State, Dictionary<string, object>, Dictionary<string, object>, List<object>> action) => WithSite(call, (state, site) =>
        {
            var name = Text(call, "Group") ?? Target(call);
            var group = Row(state, "SPGroup", Values.Text(site["Url"]), "Name", name);
            return group == null ? Generic.NotFound(call, name) : action(state, site, group);
        });

        /// <summary>Puts the user of -Users (LoginName, DisplayName, Email) in the group, making it a user of the site as needed.</summary>
        [CmdletHandler("Add-SPGroupUser")]
        static IEnumerable<object> AddGroupUser(Call call) => InGroup(call, (state, site, group) =>
        {
            var given = Values.Unwrap(call["Users"]);
            var user = AddUser(state, site, Values.Property(given, "LoginName"), Values.Property(given, "DisplayName"), Values.Property(given, "Email"));
            var users = (List<object>)group["Users"];
            if (!users.Any(u => LoginKey(u) == LoginKey(user["LoginName"])))
                users.Add(user["LoginName"]);
            return new List<object> { GroupOut(site, group) };
        });

        [CmdletHandler("Remove-SPGroupUser")]
        static IEnumerable<object> RemoveGroupUser(Call call) => InGroup(call, (state, site, group) =>
        {
            var login = Values.Property(Values.Unwrap(call["Users"]), "LoginName");
            if (((List<object>)group["Users"]).RemoveAll(u => LoginKey(u) == LoginKey(login)) == 0)
                return call.Error("The user " + Values.Text(login) + " is not in the group " + group["Name"] + ".", ErrorCategory.ObjectNotFound, login);
            return new List<object> { GroupOut(site, group) };
        });

        [CmdletHandler("Set-SPGroupRole")]
        static IEnumerable<object> SetGroupRole(Call call) => InGroup(call, (state, site, group) =>
            ChangeRoles(call, site, (List<object>)group["Roles"]) ?? new List<object> { GroupOut(site, group) });
    }
}
