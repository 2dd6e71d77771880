/*
 * Carries out web hosting provisioning requests against IIS configuration through
 * Microsoft.Web.Administration's ServerManager. Most site operations run through Change: it opens
 * a fresh ServerManager, finds the site by name, runs a delegate, and commits only when the
 * delegate reports success. Pool operations go through ChangePool in the same open-change-commit
 * way, and virtual directory operations go through ChangeDirectory, which is built on Change. The
 * httpErrors, handlers and isapiFilters sections are edited at the site's location path. User
 * accounts, ACLs, CSRs and server IPs are handed to LocalSystem, and log parsing and backups work
 * on the file system directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;

using BRARENEX.Worker.ActiveDirectory;
using BRARENEX.Worker.IO;
using BRARENEX.Worker.Shared;
using Microsoft.Web.Administration;


namespace BRARENEX.Worker.WebServer
{
    /// <summary>
    /// IIS back end (factory code 1) through Microsoft.Web.Administration: sites with their bindings
    /// ("ip:port:host"), root application and virtual directories, application pools, and the
    /// system.webServer sections (httpErrors, handlers, isapiFilters) under the site's location.
    /// Accounts and folder permissions are this machine's (LocalSystem).
    /// </summary>
    public class IIS60 : WebServerBase
    {
        /// <summary>
        /// ErrorCode strings set on failed statuses; VirtualDirectoryExists compares ErrorCode with
        /// NotFound, so changing this text changes that check.
        /// </summary>
        private const string NotFound = "NotFound";
        private const string Exists = "Exists";
        private const string Failed = "Failed";

        public IIS60()
            : base() { }

        #region Helpers

        /// <summary>
        /// Generic so each caller gets back the same DTO type it passed in; everything is handed to
        /// LocalSystem.Fail.
        /// </summary>
        private static T Fail<T>(T status, string code, string description) where T : StatusPDto
        {
            return LocalSystem.Fail(status, code, description);
        }

        /// <summary>
        /// For websiteName "shop" the description reads "The website shop does not exist.".
        /// </summary>
        private static T SiteNotFound<T>(T status, string websiteName) where T : StatusPDto
        {
            return Fail(status, NotFound, "The website " + websiteName + " does not exist.");
        }

        /// <summary>Runs change on the site and commits what it changed when it answers success.</summary>
        private T Change<T>(string websiteName, T status, Func<ServerManager, Site, T> change) where T : StatusPDto
        {
            // Any exception from the lookup, the delegate or the commit is logged and turned into
            // a Failed status carrying the exception message, so callers get a status instead of
            // an exception.
            try
            {
                // A new ServerManager for each call, disposed at the end; nothing is cached
                // between calls, so each call reads the configuration as last committed.
                using (var manager = new ServerManager())
                {
                    // The Sites indexer answers null for an unknown name; that is the only case
                    // that yields NotFound here.
                    var site = manager.Sites[websiteName];
                    if (site == null)
                        return SiteNotFound(status, websiteName);
                    // The delegate's return value replaces status; the status passed in is only
                    // used for the not-found and exception paths.
                    status = change(manager, site);
                    // A delegate that returns a failure (for example Exists in AddHostHeader) has
                    // its edits thrown away with the manager; read-only delegates that return
                    // success still commit, with nothing changed.
                    if (status.IsSuccess)
                        manager.CommitChanges();
                    return status;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                return Fail(status, Failed, ex.Message);
            }
        }

        /// <summary>
        /// Overload for delegates that return nothing: the wrapper always answers a new StatusPDto,
        /// so every such change commits once the site exists and fails only by throwing.
        /// </summary>
        private StatusPDto Change(string websiteName, Action<ServerManager, Site> change)
        {
            return Change(websiteName, new StatusPDto(), (manager, site) => { change(manager, site); return new StatusPDto(); });
        }

        /// <summary>
        /// GetSection with the site name as location path reads and writes the section as it
        /// applies to that site; edits land under the site's location, which DeleteWebsite clears
        /// with RemoveLocationPath.
        /// </summary>
        private static ConfigurationSection Section(ServerManager manager, string websiteName, string section)
        {
            return manager.GetApplicationHostConfiguration().GetSection(section, websiteName);
        }

        private static VirtualDirectory RootDirectory(Site site)
        {
            // The root application "/" and its root virtual directory "/"; a site without them
            // makes this throw, which Change turns into Failed.
            return site.Applications["/"].VirtualDirectories["/"];
        }

        private static string VirtualPath(string name)
        {
            // "docs", "/docs" and "docs/" all become "/docs"; an empty or all-slash name becomes
            // "/", the root directory.
            return "/" + name.Trim('/');
        }

        private static string[] Binding(Site site)
        {
            // Splits the first http binding into [ip, port, host], for example "*:80:shop" into
            // "*", "80", "shop"; First throws when the site has no http binding.
            return site.Bindings.First(b => b.Protocol == "http").BindingInformation.Split(':');
        }

        private static ApplicationPool SitePool(ServerManager manager, Site site)
        {
            // A null pool name is replaced with "" so the indexer gets a string; the result is
            // null when no pool has that name, including when the name is "".
            return manager.ApplicationPools[site.Applications["/"].ApplicationPoolName ?? ""];
        }

        #endregion

        #region Create/Delete Websites

        public override WebsiteCreationStatusPDto CreateCompleteWebsite(WebsitePDto website, WebsiteCreationInputPDto input)
        {
            // The result of CreateWebsite is passed straight into LocalSystem.CompleteWebsite
            // along with the root folder.
            var creation = LocalSystem.CompleteWebsite(website, input, CreateWebsite(website), website.RootFolderPath);
            // The site's pool is set to runtime v4.0 only when the site was created and input asks
            // for .NET; DotNetEnabled records whether that step succeeded.
            if (creation.WebsiteCreated && input.DotNetEnabled)
                creation.DotNetEnabled = DotNetInstall(new ScriptingPDto { WebsiteName = website.WebsiteName, ManagedRuntimeVersion = "v4.0" }).IsSuccess;
            return creation;
        }

        public override StatusPDto CreateCandIWebsite(CandISitePDto input)
        {
            // Only name, root folder and pool flag are copied; IP, port and logging keep the
            // WebsitePDto defaults, and an empty IP is bound as "*".
            return CreateWebsite(new WebsitePDto { WebsiteName = input.WebsiteName, RootFolderPath = input.RootFolderPath, CreateSiteAppPool = input.AppPoolEnabled }, true);
        }

        public override WebsiteExistencePDto WebsiteExists(WebsiteExistencePDto inputPDto)
        {
            // Answers only whether the name is present; no failure status is ever set here.
            using (var manager = new ServerManager())
                inputPDto.Exists = manager.Sites[inputPDto.WebsiteName] != null;
            return inputPDto;
        }

        public override StatusPDto RestoreDefault(WebsitePDto website)
        {
            // Writes the default page into the root directory's physical path; being an Action,
            // the call commits once the site exists.
            return Change(website.WebsiteName, (manager, site) => LocalSystem.WriteDefaultPage(RootDirectory(site).PhysicalPath, website.WebsiteName, null));
        }

        public override UserPermissionsPDto GetAclPermissions(string folderPath)
        {
            return LocalSystem.GetPermissions(folderPath);
        }

        public override SystemUsersPDto ListSystemUsers(string dcName)
        {
            return new SystemUsersPDto { SystemUsers = LocalSystem.ListUsers() };
        }

        /// <summary>
        /// The site binds IpAddress (every address when empty) and Port; with CreateSiteAppPool its root
        /// application runs in a pool of the site's name.
        /// </summary>
        public override StatusPDto CreateWebsite(WebsitePDto websitePDto, bool isCaIApp = false)
        {
            // Everything, from the existence check to the commit, is inside the try, so folder and
            // configuration errors come back as Failed.
            try
            {
                using (var manager = new ServerManager())
                {
                    // A name already in use fails with Exists before anything is created on disk.
                    if (manager.Sites[websitePDto.WebsiteName] != null)
                        return Fail(new StatusPDto(), Exists, "The website " + websitePDto.WebsiteName + " already exists.");
                    // CreateDirectory does nothing when the folder exists; the folder is made
                    // before the site is added so the physical path exists.
                    Directory.CreateDirectory(websitePDto.RootFolderPath);
                    // An empty or null IpAddress binds every address ("*").
                    var ip = string.IsNullOrEmpty(websitePDto.IpAddress) ? "*" : websitePDto.IpAddress;
                    // The host part of the binding is the site's own name, so IpAddress empty,
                    // Port 80 and name "shop" give "*:80:shop" and the site answers only requests
                    // whose Host is "shop".
                    var site = manager.Sites.Add(websitePDto.WebsiteName, "http", ip + ":" + websitePDto.Port + ":" + websitePDto.WebsiteName, websitePDto.RootFolderPath);
                    if (websitePDto.CreateSiteAppPool)
                    {
                        // A pool that already has the site's name is reused, not treated as an
                        // error.
                        if (manager.ApplicationPools[websitePDto.WebsiteName] == null)
                            manager.ApplicationPools.Add(websitePDto.WebsiteName);
                        site.Applications["/"].ApplicationPoolName = websitePDto.WebsiteName;
                    }
                    // Logging settings are applied from the DTO whatever their values.
                    site.LogFile.Enabled = websitePDto.EnableLogging;
                    site.LogFile.Directory = websitePDto.LogFolder;
                    // One commit covers the site, the pool and the logging settings together.
                    manager.CommitChanges();
                    return new StatusPDto();
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                return Fail(new StatusPDto(), Failed, ex.Message);
            }
        }

        /// <summary>Removes the site, its location settings and the pool of its name that no other site uses.</summary>
        public override StatusPDto DeleteWebsite(WebsitePDto websitePDto)
        {
            return Change(websitePDto.WebsiteName, (manager, site) =>
            {
                // The pool is looked up before the site is removed, because afterwards the site's
                // root application can no longer be read.
                var pool = SitePool(manager, site);
                manager.Sites.Remove(site);
                // Removes the httpErrors, handlers and isapiFilters entries this class wrote under
                // the site's location path.
                manager.GetApplicationHostConfiguration().RemoveLocationPath(websitePDto.WebsiteName);
                // The pool goes only when it bears the site's name and no application of any
                // remaining site uses it; a shared pool or one with another name stays.
                if (pool != null && pool.Name == websitePDto.WebsiteName && !manager.Sites.SelectMany(s => s.Applications).Any(a => a.ApplicationPoolName == pool.Name))
                    manager.ApplicationPools.Remove(pool);
            });
        }

        #endregion

        // AbUsers Management

        public override AnonymousUserExistencePDto CheckAnonymousUserExistence(AnonymousUserExistencePDto inputPDto)
        {
            // Only the local account is checked; no site is involved.
            inputPDto.Exists = LocalSystem.UserExists(inputPDto.UserName);
            return inputPDto;
        }

        public override AnonymousUserPDto CreateSiteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            // The account is created on this machine from the DTO's name and password.
            var status = LocalSystem.CreateUser(anonymousUserPDto.UserName, anonymousUserPDto.UserPassword);
            // The DTO is passed to Fail with CreateUser's code and description, whether the
            // account was created or not.
            return Fail(anonymousUserPDto, status.ErrorCode, status.ErrorDesc);
        }

        public override StatusPDto ChangeUserPassword(AnonymousUserPDto anonymousUserPDto)
        {
            // Password change is handed to LocalSystem for the local account.
            return LocalSystem.ChangePassword(anonymousUserPDto.UserName, anonymousUserPDto.UserPassword);
        }

        public override StatusPDto DeleteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            // Deletion of the local account is handed to LocalSystem.
            return LocalSystem.DeleteUser(anonymousUserPDto.UserName);
        }

        /// <summary>A binding for the host on IpAddress and Port, or on the site's own when they are not given.</summary>
        public override StatusPDto AddHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            // The Exists failure returns before any binding is added, so nothing is committed.
            return Change(hostHeaderPDto.WebsiteName, new StatusPDto(), (manager, site) =>
            {
                // Compares the host of every binding, https ones included, with the requested
                // name.
                if (site.Bindings.Any(b => b.Host == hostHeaderPDto.HostHeaderName))
                    return Fail(new StatusPDto(), Exists, "The host header " + hostHeaderPDto.HostHeaderName + " already exists.");
                // The site's first http binding supplies the defaults for IP and port.
                var binding = Binding(site);
                site.Bindings.Add((hostHeaderPDto.IpAddress ?? binding[0]) + ":" + (hostHeaderPDto.Port > 0 ? hostHeaderPDto.Port.ToString() : binding[1]) +
                                  ":" + hostHeaderPDto.HostHeaderName, "http");
                return new StatusPDto();
            });
        }

        public override StatusPDto RemoveHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            return Change(hostHeaderPDto.WebsiteName, new StatusPDto(), (manager, site) =>
            {
                // Matches are copied to a list first, so the bindings collection is not changed
                // while it is being enumerated.
                var bindings = site.Bindings.Where(b => b.Host == hostHeaderPDto.HostHeaderName).ToList();
                // Removes every binding with that host, whatever its protocol or port.
                bindings.ForEach(site.Bindings.Remove);
                // No match answers NotFound, which also stops the commit.
                return bindings.Any() ? new StatusPDto() : Fail(new StatusPDto(), NotFound, "The host header " + hostHeaderPDto.HostHeaderName + " does not exist.");
            });
        }

        public override HostHeadersPDto GetHostHeaders(HostHeaderPDto hostHeaderPDto)
        {
            return Change(hostHeaderPDto.WebsiteName, new HostHeadersPDto(), (manager, site) => new HostHeadersPDto
            {
                HostHeaders = site.Bindings.Where(b => b.Protocol == "http" && b.Host != "").Select(b => b.BindingInformation.Split(':')).Select(b => new HostHeaderPDto
                {
                    WebsiteName = hostHeaderPDto.WebsiteName,
                    IpAddress = b[0],
                    Port = int.Parse(b[1]),
                    HostHeaderName = b[2]
                }).ToList()
            });
        }

        public override StatusPDto SetSiteInfo(WebsitePDto websitePDto)
        {
            return Change(websitePDto.WebsiteName, (manager, site) =>
            {
                if (websitePDto.IpAddressUpdate)
                    foreach (var binding in site.Bindings.Where(b => b.Protocol == "http"))
                        binding.BindingInformation = (string.IsNullOrEmpty(websitePDto.IpAddress) ? "*" : websitePDto.IpAddress) + ":" + websitePDto.Port + ":" + binding.Host;
                // An empty path leaves the root as it is; unlike CreateWebsite, no folder is
                // created here.
                if (!string.IsNullOrEmpty(websitePDto.RootFolderPath))
                    RootDirectory(site).PhysicalPath = websitePDto.RootFolderPath;
                // Each logging setting changes only when its own ...Update flag is set.
                if (websitePDto.LoggingUpdate)
                    site.LogFile.Enabled = websitePDto.EnableLogging;
                // The log folder also needs a non-empty value, so it cannot be cleared through
                // this call.
                if (websitePDto.LogFolderUpdate && !string.IsNullOrEmpty(websitePDto.LogFolder))
                    site.LogFile.Directory = websitePDto.LogFolder;
            });
        }

        public override WebsitePDto GetSiteInfo(WebsitePDto websitePDto)
        {
            // Fills and returns the caller's own DTO; for an unknown site that DTO is passed to
            // SiteNotFound instead.
            return Change(websitePDto.WebsiteName, websitePDto, (manager, site) =>
            {
                // IP and port come from the first http binding only; other bindings are not
                // reported.
                var binding = Binding(site);
                websitePDto.IpAddress = binding[0];
                // A port that is not a number makes uint.Parse throw, which ends as Failed.
                websitePDto.Port = uint.Parse(binding[1]);
                websitePDto.RootFolderPath = RootDirectory(site).PhysicalPath;
                // State is read from the running server and given as the enum's name, such as
                // "Started".
                websitePDto.WebsiteState = site.State.ToString();
                websitePDto.EnableLogging = site.LogFile.Enabled;
                websitePDto.LogFolder = site.LogFile.Directory;
                return websitePDto;
            });
        }

        /// <summary>
        /// Maps CustomErrorTypes to IIS responseMode names; UpdateCustomErrors looks it up forward
        /// and GetCustomErrors in reverse with First, which throws for a responseMode not in this
        /// map, so such an entry turns the whole listing into Failed.
        /// </summary>
        private static readonly Dictionary<string, string> ResponseModes = new Dictionary<string, string>
        {
            { CustomErrorTypes.File, "File" }, { CustomErrorTypes.URL, "Redirect" }
        };

        public override CustomErrorsPDto GetCustomErrors(CustomErrorPDto customErrorPDto)
        {
            // Reads the httpErrors collection as it applies to the site and turns each error
            // element into a CustomErrorPDto.
            return Change(customErrorPDto.WebsiteName, new CustomErrorsPDto(), (manager, site) => new CustomErrorsPDto
            {
                CustomErrors = Section(manager, site.Name, "system.webServer/httpErrors").GetCollection().Select(error => new CustomErrorPDto
                {
                    WebsiteName = site.Name,
                    HttpError = (string)error["statusCode"],
                    SubCode = (string)error["subStatusCode"],
                    Type = ResponseModes.First(m => m.Value == (string)error["responseMode"]).Key,
                    Contents = (string)error["path"]
                }).ToList()
            });
        }

        /// <summary>FILE: the page at Contents; URL: a redirect to Contents; Default: the server's own page again.</summary>
        public override StatusPDto UpdateCustomErrors(CustomErrorPDto customErrorPDto)
        {
            return Change(customErrorPDto.WebsiteName, (manager, site) =>
            {
                // The collection at the site's location, so the change applies to this site only.
                var errors = Section(manager, site.Name, "system.webServer/httpErrors").GetCollection();
                // Entries with the same status code and sub code are removed first, so an update
                // replaces an entry instead of adding a second one.
                foreach (var old in errors.Where(e => (string)e["statusCode"] == customErrorPDto.HttpError && (string)e["subStatusCode"] == customErrorPDto.SubCode))
                    errors.Remove(old);
                // Default stops after the removal; the Action wrapper still commits it.
                if (customErrorPDto.Type == CustomErrorTypes.Default)
                    return;
                var error = errors.CreateElement("error");
                error["statusCode"] = customErrorPDto.HttpError;
                error["subStatusCode"] = customErrorPDto.SubCode;
                error["path"] = customErrorPDto.Contents;
                // A Type other than File, URL or Default throws KeyNotFoundException here, so the
                // call ends as Failed and the removal is not committed.
                error["responseMode"] = ResponseModes[customErrorPDto.Type];
                errors.Add(error);
            });
        }

        /// <summary>The .NET framework versions of this machine's runtime (the folders next to it, as v&lt;version&gt;).</summary>
        public override FrameworkVersionsPDto GetFrameworkVersions()
        {
            // typeof(object)'s assembly sits in a runtime version folder; two GetDirectoryName
            // steps climb from the dll to that folder's parent, whose subfolders are then listed.
            var runtimes = Path.GetDirectoryName(Path.GetDirectoryName(typeof(object).Assembly.Location));
            // Only folder names made of exactly two dot-separated number groups pass: "1.2"
            // becomes "v1.2", while "1.2.3" or "v1.2" is dropped.
            return new FrameworkVersionsPDto
            {
                Versions = Directory.GetDirectories(runtimes).Select(Path.GetFileName).Where(name => System.Text.RegularExpressions.Regex.IsMatch(name, @"^\d+\.\d+$"))
                    .Select(name => "v" + name).ToList()
            };
        }

        public override StatusPDto StartSite(WebsitePDto websitePDto)
        {
            // Start acts on the running server at once; the commit that follows has no
            // configuration changes.
            return Change(websitePDto.WebsiteName, (manager, site) => site.Start());
        }

        public override StatusPDto StopSite(WebsitePDto websitePDto)
        {
            // Stop acts on the running server at once, in the same way as StartSite.
            return Change(websitePDto.WebsiteName, (manager, site) => site.Stop());
        }

        public override WebsiteStatePDto GetSiteStatus(WebsiteStatePDto websiteStatePDto)
        {
            // Read only; the caller's DTO is filled and returned, or passed to SiteNotFound.
            return Change(websiteStatePDto.WebsiteName, websiteStatePDto, (manager, site) =>
            {
                websiteStatePDto.State = site.State.ToString();
                return websiteStatePDto;
            });
        }

        // Application Pool Management
        public override StatusPDto RecycleApplicationPool(WebsitePDto websitePDto)
        {
            // A site whose pool name matches no pool makes SitePool return null; the resulting
            // exception ends as Failed through Change's catch.
            return Change(websitePDto.WebsiteName, (manager, site) => SitePool(manager, site).Recycle());
        }

        public override StatusPDto CreateApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            // The pool is created and committed first, so that SetApplicationPoolInfo, which opens
            // its own ServerManager and looks the pool up by name, can find it.
            using (var manager = new ServerManager())
            {
                // An existing name answers Exists and no settings are applied.
                if (manager.ApplicationPools[appPoolPDto.ApplicationPoolName] != null)
                    return Fail(new StatusPDto(), Exists, "The application pool " + appPoolPDto.ApplicationPoolName + " already exists.");
                manager.ApplicationPools.Add(appPoolPDto.ApplicationPoolName);
                manager.CommitChanges();
            }
            // The settings step returns its own status, so a failure there is reported although
            // the pool already exists.
            return SetApplicationPoolInfo(appPoolPDto);
        }

        public override StatusPDto DeleteApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            // Removes only the pool; applications that name it keep that name.
            return ChangePool(appPoolPDto.ApplicationPoolName, (manager, pool) => manager.ApplicationPools.Remove(pool));
        }

        /// <summary>
        /// Unlike Change there is no catch, so exceptions from the lookup, the change or the commit
        /// reach the caller; every change that does not throw is committed.
        /// </summary>
        private StatusPDto ChangePool(string name, Action<ServerManager, ApplicationPool> change)
        {
            using (var manager = new ServerManager())
            {
                var pool = manager.ApplicationPools[name];
                if (pool == null)
                    return Fail(new StatusPDto(), NotFound, "The application pool " + name + " does not exist.");
                change(manager, pool);
                manager.CommitChanges();
                return new StatusPDto();
            }
        }

        // VirtualDirectory Management

        private StatusPDto ChangeDirectory(VirtualDirectoryPDto virtualDirectory, Func<VirtualDirectoryCollection, VirtualDirectory, StatusPDto> change)
        {
            // Only the root application's virtual directories are searched; the delegate decides
            // the outcome, so its Exists or NotFound answers stop the commit.
            return Change(virtualDirectory.WebsiteName, new StatusPDto(), (manager, site) =>
            {
                var directories = site.Applications["/"].VirtualDirectories;
                // The lookup uses the normalized path and yields null when no directory has it.
                return change(directories, directories[VirtualPath(virtualDirectory.VirtualDirectoryName)]);
            });
        }

        /// <summary>
        /// Shared message for the three operations that need an existing directory.
        /// </summary>
        private static StatusPDto DirectoryNotFound(VirtualDirectoryPDto virtualDirectory)
        {
            return Fail(new StatusPDto(), NotFound, "The virtual directory " + virtualDirectory.VirtualDirectoryName + " does not exist.");
        }

        public override StatusPDto CreateVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            return ChangeDirectory(virtualDirectory, (directories, directory) =>
            {
                // An existing path answers Exists and nothing is created or committed.
                if (directory != null)
                    return Fail(new StatusPDto(), Exists, "The virtual directory " + virtualDirectory.VirtualDirectoryName + " already exists.");
                // The physical folder is created on disk before the directory is added to the
                // configuration.
                Directory.CreateDirectory(virtualDirectory.PhysicalPath);
                directory = directories.Add(VirtualPath(virtualDirectory.VirtualDirectoryName), virtualDirectory.PhysicalPath);
                // IIS uses these credentials to reach the physical path; they are taken as given,
                // null included.
                directory.UserName = virtualDirectory.SystemUser;
                directory.Password = virtualDirectory.SystemUserPass;
                return new StatusPDto();
            });
        }

        public override StatusPDto DeleteVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            return ChangeDirectory(virtualDirectory, (directories, directory) =>
            {
                if (directory == null)
                    return DirectoryNotFound(virtualDirectory);
                // Only the configuration entry is removed; the folder on disk is untouched.
                directories.Remove(directory);
                return new StatusPDto();
            });
        }

        public override VirtualDirectoryPDto VirtualDirectoryExists(VirtualDirectoryPDto virtualDirectory)
        {
            // Reuses the info lookup; a missing directory is passed to Fail with null code and
            // description instead of NotFound, and other results are returned as they came.
            var status = GetVirtualDirectoryInfo(virtualDirectory);
            return status.ErrorCode == NotFound && status.Exists == false ? Fail(status, null, null) : status;
        }

        public override VirtualDirectoryPDto GetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
            // The DTO is filled in place by the delegate; the status returned only carries the
            // outcome.
            var status = ChangeDirectory(virtualDirectory, (directories, directory) =>
            {
                if (directory == null)
                    return DirectoryNotFound(virtualDirectory);
                virtualDirectory.PhysicalPath = directory.PhysicalPath;
                virtualDirectory.SystemUser = directory.UserName;
                virtualDirectory.Exists = true;
                return new StatusPDto();
            });
            // The filled DTO is passed to Fail with the inner status's code and description, on
            // success as well as on failure.
            return Fail(virtualDirectory, status.ErrorCode, status.ErrorDesc);
        }

        public override StatusPDto SetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
            return ChangeDirectory(virtualDirectory, (directories, directory) =>
            {
                if (directory == null)
                    return DirectoryNotFound(virtualDirectory);
                // An empty path keeps the current one, and no folder is created.
                if (!string.IsNullOrEmpty(virtualDirectory.PhysicalPath))
                    directory.PhysicalPath = virtualDirectory.PhysicalPath;
                // User name and password are replaced together, and only when the flag is set;
                // null values clear them.
                if (virtualDirectory.PasswordProtectedUpdate)
                {
                    directory.UserName = virtualDirectory.SystemUser;
                    directory.Password = virtualDirectory.SystemUserPass;
                }
                return new StatusPDto();
            });
        }

        public override VirtualDirectoriesPDto GetVirtualDirectoryList(VirtualDirectoryPDto virtualDirectory)
        {
            return Change(virtualDirectory.WebsiteName, new VirtualDirectoriesPDto(), (manager, site) =>
            {
                // Root-application directories other than "/" itself, with the leading slash
                // dropped ("/docs" becomes "docs"); passwords are not returned.
                var list = site.Applications["/"].VirtualDirectories.Where(d => d.Path != "/").Select(d => new VirtualDirectoryPDto
                {
                    WebsiteName = site.Name,
                    VirtualDirectoryName = d.Path.TrimStart('/'),
                    PhysicalPath = d.PhysicalPath,
                    SystemUser = d.UserName,
                    Exists = true
                }).ToList();
                // TotalRecords is the full list size; there is no paging.
                return new VirtualDirectoriesPDto { VirtualDirectories = list, TotalRecords = list.Count };
            });
        }

        /// <summary>The pools of the site's applications (of every site when WebsiteName is empty).</summary>
        public override ApplicationPoolsWithVDPDto GetApplicationPoolList(ApplicationPoolWithVDPDto appPooldto)
        {
            using (var manager = new ServerManager())
            {
                // An empty WebsiteName covers every site; there is one entry per application, so a
                // pool shared by several applications appears several times.
                var list = manager.Sites.Where(s => string.IsNullOrEmpty(appPooldto.WebsiteName) || s.Name == appPooldto.WebsiteName)
                    .SelectMany(s => s.Applications.Select(a => new ApplicationPoolWithVDPDto
                    {
                        WebsiteName = s.Name,
                        ApplicationPoolName = a.ApplicationPoolName,
                        VirtualDirectoryName = a.Path,
                        VirDirectoryRootPath = a.VirtualDirectories["/"].PhysicalPath,
                        ManagedRuntimeVersion = manager.ApplicationPools[a.ApplicationPoolName ?? ""]?.ManagedRuntimeVersion
                    })).ToList();
                return new ApplicationPoolsWithVDPDto { ApplicationPools = list, TotalRecords = list.Count };
            }
        }

        /// <summary>CPU (percent of one processor since the worker started) and memory (MB) of the pool's worker process.</summary>
        public override ApplicationPoolProcessInfoPDto GetApplicationPoolProcessInfo(string appPoolName)
        {
            // The pool name is set up front so it is in the answer on failures too.
            var info = new ApplicationPoolProcessInfoPDto { ApplicationPoolName = appPoolName };
            using (var manager = new ServerManager())
            {
                var pool = manager.ApplicationPools[appPoolName];
                if (pool == null)
                    return Fail(info, NotFound, "The application pool " + appPoolName + " does not exist.");
                // Only the first worker is measured, so a pool running several workers reports one
                // of them; a stopped or idle pool has none and answers NotFound.
                var worker = pool.WorkerProcesses.FirstOrDefault();
                if (worker == null)
                    return Fail(info, NotFound, "The application pool " + appPoolName + " has no worker process running.");
                // The worker's process id is opened as a Process and disposed right after reading.
                using (var process = Process.GetProcessById(worker.ProcessId))
                {
                    // CPU time over elapsed time since start, times 100: 30 s of CPU over 600 s
                    // gives 5; on several cores it can go above 100, Math.Max keeps a just-started
                    // process from dividing by zero, and the int cast truncates.
                    info.AppPoolCPUUsage = (int)(100 * process.TotalProcessorTime.TotalMilliseconds / Math.Max(1, (DateTime.Now - process.StartTime).TotalMilliseconds));
                    // Working set bytes over 1048576, rounded to two places: 157286400 bytes gives
                    // 150.00.
                    info.AppPoolMemoryUsage = Math.Round((decimal)process.WorkingSet64 / (1024 * 1024), 2);
                }
            }
            return info;
        }

        /// <summary>Applies the members whose ...Update flag is set (runtime, pipeline, CPU, memory) and the identity.</summary>
        public override StatusPDto SetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto)
        {
            return ChangePool(appPoolPDto.ApplicationPoolName, (manager, pool) =>
            {
                // The identity is always applied, with no Update flag; the DTO's number is cast
                // straight to ProcessModelIdentityType, so it must use that enum's numbering.
                pool.ProcessModel.IdentityType = (ProcessModelIdentityType)appPoolPDto.ApplicationPoolIdentity;
                if (appPoolPDto.ManagedRuntimeVersionUpdate)
                    pool.ManagedRuntimeVersion = appPoolPDto.ManagedRuntimeVersion;
                if (appPoolPDto.ManagedPipeLineModeUpdate)
                    pool.ManagedPipelineMode = (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), appPoolPDto.ManagedPipeLineMode, true);
                if (appPoolPDto.MaxCpuUsageUpdate)
                    pool.Cpu.Limit = appPoolPDto.MaxCpuUsage;
                if (appPoolPDto.CpuUsageRefreshTimeUpdate)
                    pool.Cpu.ResetInterval = TimeSpan.FromMinutes(appPoolPDto.CpuUsageRefreshTime);
                if (appPoolPDto.CpuUsageExceedActionUpdate)
                    pool.Cpu.Action = (ProcessorAction)appPoolPDto.CpuUsageExceedAction;
                if (appPoolPDto.MaxVirtualMemoryUpdate)
                    pool.Recycling.PeriodicRestart.Memory = appPoolPDto.MaxVirtualMemory;
                if (appPoolPDto.MaxUsedMemoryUpdate)
                    pool.Recycling.PeriodicRestart.PrivateMemory = appPoolPDto.MaxUsedMemory;
            });
        }

        public override ApplicationPoolPDto GetApplicationPoolInfo(ApplicationPoolPDto inputPDto)
        {
            var status = ChangePool(inputPDto.ApplicationPoolName, (manager, pool) =>
            {
                // Reads back the same members Set writes, with the same numeric casts.
                inputPDto.ApplicationPoolIdentity = (short)pool.ProcessModel.IdentityType;
                inputPDto.ManagedRuntimeVersion = pool.ManagedRuntimeVersion;
                inputPDto.ManagedPipeLineMode = pool.ManagedPipelineMode.ToString();
                inputPDto.MaxCpuUsage = pool.Cpu.Limit;
                // Whole minutes only: an interval of 90 seconds reads back as 1.
                inputPDto.CpuUsageRefreshTime = (int)pool.Cpu.ResetInterval.TotalMinutes;
                inputPDto.CpuUsageExceedAction = (short)pool.Cpu.Action;
                inputPDto.MaxVirtualMemory = pool.Recycling.PeriodicRestart.Memory;
                inputPDto.MaxUsedMemory = pool.Recycling.PeriodicRestart.PrivateMemory;
            });
            // The filled DTO is passed to Fail with ChangePool's code and description, on success
            // as well as on failure.
            return Fail(inputPDto, status.ErrorCode, status.ErrorDesc);
        }

        #region Dotnet IIS Handler

        /// <summary>Runs the site's pool on ManagedRuntimeVersion.</summary>
        public override StatusPDto DotNetInstall(ScriptingPDto scriptingPDto, bool isCaIApp = false)
        {
            // The version is set on the pool, so every site sharing that pool changes runtime too.
            return Change(scriptingPDto.WebsiteName, (manager, site) => SitePool(manager, site).ManagedRuntimeVersion = scriptingPDto.ManagedRuntimeVersion);
        }

        public override StatusPDto DotNetUnInstall(ScriptingPDto scriptingPDto)
        {
            // An empty ManagedRuntimeVersion is IIS's "No Managed Code" setting for the pool.
            return Change(scriptingPDto.WebsiteName, (manager, site) => SitePool(manager, site).ManagedRuntimeVersion = "");
        }

        public override DotNetInstalledVersionsPDto GetInstalledDotnetVersion(ScriptingPDto scriptingPDto)
        {
            // Answers the pool's version string, which is empty when the pool runs no managed
            // code.
            return Change(scriptingPDto.WebsiteName, new DotNetInstalledVersionsPDto(), (manager, site) =>
                new DotNetInstalledVersionsPDto { DotNetInstalledVersions = SitePool(manager, site).ManagedRuntimeVersion });
        }

        #endregion

        #region Handlers (PHP, ColdFusion, Perl)

        /// <summary>Adds (or with module null removes) the site's handler mapping of that name.</summary>
        private StatusPDto SetHandler(ScriptingPDto scriptingPDto, string name, string path, string module, string scriptProcessor)
        {
            // Handler entries live at the site's location; same-name entries are removed first, so
            // an install replaces the mapping instead of adding a duplicate.
            return Change(scriptingPDto.WebsiteName, (manager, site) =>
            {
                var handlers = Section(manager, site.Name, "system.webServer/handlers").GetCollection();
                foreach (var old in handlers.Where(h => (string)h["name"] == name))
                    handlers.Remove(old);
                // Uninstall passes a null module and stops after the removal, which the Action
                // wrapper still commits.
                if (module == null)
                    return;
                var handler = handlers.CreateElement("add");
                handler["name"] = name;
                handler["path"] = path;
                // Every verb is mapped, and resourceType Either lets the handler serve both files
                // and folders.
                handler["verb"] = "*";
                handler["modules"] = module;
                handler["scriptProcessor"] = scriptProcessor;
                handler["resourceType"] = "Either";
                handlers.Add(handler);
            });
        }

        private ScriptingStatusPDto HasHandler(ScriptingPDto scriptingPDto, string name)
        {
            // Looks for the handler name in the collection read at the site's location; read only,
            // so the commit changes nothing.
            return Change(scriptingPDto.WebsiteName, new ScriptingStatusPDto(), (manager, site) => new ScriptingStatusPDto
            {
                ScriptingInstalled = Section(manager, site.Name, "system.webServer/handlers").GetCollection().Any(h => (string)h["name"] == name)
            });
        }

        #endregion

        #region Php IIS Handler

        public override StatusPDto PhpInstall(ScriptingPDto scriptingPDto)
        {
            // The FastCGI mapping for *.php runs the interpreter at PhpCgiFilePath.
            return SetHandler(scriptingPDto, "PHP_via_FastCGI", "*.php", "FastCgiModule", scriptingPDto.PhpCgiFilePath);
        }

        public override StatusPDto PhpUnInstall(ScriptingPDto scriptingPDto)
        {
            // Removes the PHP mapping and adds nothing back.
            return SetHandler(scriptingPDto, "PHP_via_FastCGI", null, null, null);
        }

        #endregion

        #region Cold Fusion

        public override StatusPDto ColdFusionInstall(ScriptingPDto scriptingPDto)
        {
            // ColdFusion is an ISAPI mapping for *.cfm using the dll at MappingDllPath.
            return SetHandler(scriptingPDto, "ColdFusion", "*.cfm", "IsapiModule", scriptingPDto.MappingDllPath);
        }

        public override StatusPDto ColdFusionUnInstall(ScriptingPDto scriptingPDto)
        {
            // Removes the ColdFusion mapping and adds nothing back.
            return SetHandler(scriptingPDto, "ColdFusion", null, null, null);
        }

        public override ScriptingStatusPDto IsColdFusionInstalled(ScriptingPDto scriptingPDto)
        {
            // True when a handler named "ColdFusion" is present in the site's collection.
            return HasHandler(scriptingPDto, "ColdFusion");
        }
        #endregion

        #region Perl

        public override StatusPDto PerlInstall(ScriptingPDto scriptingPDto)
        {
            // CGI script processor line such as perl.exe "%s" %s, where IIS fills the first %s
            // with the script path and the second with its arguments.
            return SetHandler(scriptingPDto, "Perl", "*.pl", "CgiModule", scriptingPDto.PerlPath + " \"%s\" %s");
        }

        public override StatusPDto PerlUnInstall(ScriptingPDto scriptingPDto)
        {
            // Removes the Perl mapping and adds nothing back.
            return SetHandler(scriptingPDto, "Perl", null, null, null);
        }

        public override ScriptingStatusPDto IsPerlInstalled(ScriptingPDto scriptingPDto)
        {
            // True when a handler named "Perl" is present in the site's collection.
            return HasHandler(scriptingPDto, "Perl");
        }
        #endregion

        #region [Isapi Filters]

        public override StatusPDto AddIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            // The filter is added to the site's location without looking for an existing entry of
            // that name first.
            return Change(scriptingPDto.WebsiteName, (manager, site) =>
            {
                var filters = Section(manager, site.Name, "system.webServer/isapiFilters").GetCollection();
                var filter = filters.CreateElement("filter");
                filter["name"] = scriptingPDto.FilterName;
                filter["path"] = scriptingPDto.FilterPath;
                filters.Add(filter);
            });
        }

        public override StatusPDto RemoveIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            return Change(scriptingPDto.WebsiteName, (manager, site) =>
            {
                var filters = Section(manager, site.Name, "system.webServer/isapiFilters").GetCollection();
                // Removes every filter with that name; when none match the call still answers
                // success and commits.
                foreach (var filter in filters.Where(f => (string)f["name"] == scriptingPDto.FilterName))
                    filters.Remove(filter);
            });
        }

        #endregion

        public override StatusPDto SetPermissions(FolderSecurityPDto folderSecurity)
        {
            // Folder ACL changes are handed to LocalSystem.
            return LocalSystem.SetPermissions(folderSecurity);
        }

        /// <summary>
        /// Sums sc-bytes and cs-bytes over the W3C logs in FolderPath that match FileFilter (the newest
        /// one only with LatestOnly), by the columns each log's #Fields line names.
        /// </summary>
        public override BandwidthFolerManagerPDto ParseForUsedBandwidthEx(BandwidthFolerManagerPDto folderManager)
        {
            // Defaults to "*.log"; files are sorted newest first by last write time, and
            // LatestOnly keeps just the first.
            var files = new DirectoryInfo(folderManager.FolderPath).GetFiles(string.IsNullOrEmpty(folderManager.FileFilter) ? "*.log" : folderManager.FileFilter)
                .OrderByDescending(file => file.LastWriteTimeUtc).Take(folderManager.LatestOnly ? 1 : int.MaxValue);
            // Totals start at zero, so any values the caller sent are not added to.
            folderManager.ScBytes = folderManager.CsBytes = 0;
            foreach (var file in files)
            {
                // Column order is reset for each file, since each log declares its own; data lines
                // before the first #Fields line are skipped.
                string[] fields = null;
                foreach (var line in File.ReadLines(file.FullName))
                {
                    if (line.StartsWith("#Fields:"))
                        fields = line.Substring(8).Trim().Split(' ');
                    else if (!line.StartsWith("#") && fields != null)
                    {
                        // Data lines are split on single spaces to line up with the #Fields names.
                        var values = line.Split(' ');
                        // The column is looked up for each line; a missing column (index -1) or a
                        // non-numeric value adds 0, so with the fields above "d t 512 2048" adds
                        // 2048 to ScBytes and 512 to CsBytes.
                        folderManager.ScBytes += Array.IndexOf(fields, "sc-bytes") is int sc && sc >= 0 && long.TryParse(values[sc], out long s) ? s : 0;
                        folderManager.CsBytes += Array.IndexOf(fields, "cs-bytes") is int cs && cs >= 0 && long.TryParse(values[cs], out long c) ? c : 0;
                    }
                }
            }
            return folderManager;
        }

        /// <summary>Writes each site's name, root folder and bindings (&lt;site&gt;.xml) and zips its root folder into BackupPath.</summary>
        public override BRARENEX.Common.Provisioning.Dtos.Rbx.RbxErrorsPDto RbxBackupWebServer(BRARENEX.Common.Provisioning.Dtos.Rbx.RbxWebsitesPDto input)
        {
            // Failures are collected per site, so one bad site does not stop the others.
            var errors = new BRARENEX.Common.Provisioning.Dtos.Rbx.RbxErrorsPDto { ErrorsList = new List<BRARENEX.Common.Provisioning.Dtos.Rbx.RbxErrorPDto>() };
            // The backup folder is created once before any site is written.
            Directory.CreateDirectory(input.BackupPath);
            using (var manager = new ServerManager())
            {
                // A null WebsitesList is treated as empty.
                foreach (var website in input.WebsitesList ?? new List<BRARENEX.Common.Provisioning.Dtos.Rbx.RbxWebsitePDto>())
                {
                    try
                    {
                        // An unknown name makes site null; the next step then throws and the name
                        // is recorded in ErrorsList.
                        var site = manager.Sites[website.WebsiteName];
                        // The file <name>.xml holds a site element with name and physicalPath
                        // attributes and one binding child per binding with protocol and
                        // bindingInformation.
                        new XElement("site", new XAttribute("name", site.Name), new XAttribute("physicalPath", RootDirectory(site).PhysicalPath),
                            site.Bindings.Select(b => new XElement("binding", new XAttribute("protocol", b.Protocol), new XAttribute("bindingInformation", b.BindingInformation))))
                            .Save(Path.Combine(input.BackupPath, website.WebsiteName + ".xml"));
                        var zip = Path.Combine(input.BackupPath, website.WebsiteName + ".zip");
                        // A previous zip is deleted first because ZipFile.CreateFromDirectory
                        // throws when the target file exists; File.Delete does nothing when the
                        // file is missing.
                        File.Delete(zip);
                        // Zips the whole root folder as it is on disk at that moment.
                        ZipFile.CreateFromDirectory(RootDirectory(site).PhysicalPath, zip);
                    }
                    catch (Exception ex)
                    {
                        errors.ErrorsList.Add(new BRARENEX.Common.Provisioning.Dtos.Rbx.RbxErrorPDto { ObjectName = website.WebsiteName, MethodName = "RbxBackupWebServer", ErrorDescription = ex.Message });
                    }
                }
            }
            // FileCreated is true only when every site succeeded, and also when the list was
            // empty.
            errors.FileCreated = errors.ErrorsList.Count == 0;
            return errors;
        }

        public override string GetWebsiteListing()
        {
            // Names only, joined by commas, such as "shop,blog".
            return string.Join(",", GetServerWebsites().ServerWebsitesList.Select(website => website.WebsiteName));
        }

        //SSL

        /// <summary>An https binding on IpAddress:443 holding the certificate's hash (the file CertificatePath).</summary>
        public override StatusPDto InstallCertificate(DedicatedSslPDto dedicatedSsl)
        {
            // The certificate file is read inside the delegate, so a missing or unreadable file
            // ends as Failed with nothing changed.
            return Change(dedicatedSsl.WebsiteName, (manager, site) =>
            {
                // GetCertHash gives the certificate's SHA-1 hash bytes, which the binding stores
                // to find the certificate.
                var hash = new X509Certificate2(dedicatedSsl.CertificatePath).GetCertHash();
                // Existing https bindings are copied to a list and removed first, so the site ends
                // with a single https binding.
                foreach (var old in site.Bindings.Where(b => b.Protocol == "https").ToList())
                    site.Bindings.Remove(old);
                // The port is always 443, and the host is the site name only with SNI: IpAddress
                // empty, SniEnabled and site "shop" give "*:443:shop".
                var binding = site.Bindings.Add((string.IsNullOrEmpty(dedicatedSsl.IpAddress) ? "*" : dedicatedSsl.IpAddress) + ":443:" +
                                                (dedicatedSsl.SniEnabled ? site.Name : ""), "https");
                binding.CertificateHash = hash;
                // IIS looks the hash up in the machine's "My" store, so the certificate must
                // already be installed there; this method does not import it.
                binding.CertificateStoreName = "My";
            });
        }

        public override GenerateCsrPDto CreateCsr(GenerateCsrPDto sslHelper)
        {
            // CSR creation is handed to LocalSystem.
            return LocalSystem.CreateCsr(sslHelper);
        }

        public override StatusPDto UnInstallCertificate(DedicatedSslPDto sslHelper)
        {
            return Change(sslHelper.WebsiteName, (manager, site) =>
            {
                // Removes every https binding; a site without any still answers success and
                // commits.
                foreach (var old in site.Bindings.Where(b => b.Protocol == "https").ToList())
                    site.Bindings.Remove(old);
            });
        }

        public override BRARENEX.Common.Provisioning.Dtos.WebServer.ServerIpsPDto GetServerIpList(BRARENEX.Common.Provisioning.Dtos.WebServer.ServerIpPDto serverIpPDto)
        {
            // The IP list comes from LocalSystem.
            return LocalSystem.ServerIps();
        }
        public override BRARENEX.Common.Provisioning.Dtos.WebServer.ServerWebsitesPDto GetServerWebsites()
        {
            // One entry per site, holding the name only.
            using (var manager = new ServerManager())
                return new BRARENEX.Common.Provisioning.Dtos.WebServer.ServerWebsitesPDto
                {
                    ServerWebsitesList = manager.Sites.Select(site => new BRARENEX.Common.Provisioning.Dtos.WebServer.ServerWebsitePDto { WebsiteName = site.Name }).ToList()
                };
        }
    }
}
