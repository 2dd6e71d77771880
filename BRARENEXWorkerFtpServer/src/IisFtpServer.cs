/*
 * Provisions FTP publishing on the local IIS and the domain accounts that log in to it. Site
 * operations open a ServerManager through Run, find the target by its ftp binding with
 * FindFtpSite, then edit the site's bindings, its ftpServer authentication and logFile elements,
 * and the authorization section at a location path. Change commits only when the edit answers
 * success. With DefaultFtpSite set, create, delete and exists act on a virtual directory of that
 * existing FTP site instead of on a site. User operations build an ActiveDirectoryManager per call
 * and report a missing account as NotFound; exceptions caught in Run, WithUser and CreateFtpUser
 * are logged and returned as Failed.
 */
using System;
using System.IO;
using System.Linq;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Constants.ActiveDirectory;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Worker.ActiveDirectory;
using BRARENEX.Worker.WebServer;
using Microsoft.Web.Administration;
using Microsoft.Win32;

namespace BRARENEX.Worker.FtpServer
{
    /// <summary>
    /// IIS FTP back end ("iis") through Microsoft.Web.Administration: a site with an ftp binding ("ip:port:"),
    /// its root folder, ftpServer/security/authentication (basic, anonymous), ftpServer/logFile and the
    /// system.ftpServer/security/authorization rules under the site's location. A web site of the same name gets
    /// FTP publishing (an ftp binding) instead of a new site, and deleting it removes only that. Users are domain users
    /// (ActiveDirectoryManager, admin account from the appSettings FtpAdAdmin and FtpAdAdminPassword) whose
    /// FTP folder is msIIS-FTPRoot/msIIS-FTPDir, as IIS isolates Active Directory users. Folder permissions are
    /// this machine's (LocalSystem).
    /// </summary>
    public class IisFtpServer : FtpServerBase
    {
        /// <summary>
        /// Error codes written with LocalSystem.Fail; CheckFtpUserExistence compares ErrorCode
        /// against NotFound to turn a missing user into a negative answer instead of passing the
        /// error on.
        /// </summary>
        private const string NotFound = "NotFound";
        private const string Exists = "Exists";
        private const string Failed = "Failed";
        /// <summary>
        /// Authorization rules live in applicationHost.config under a location path (the site name,
        /// or the site name plus a virtual path), not inside the site element, so they are read and
        /// written through GetSection with that path.
        /// </summary>
        private const string Authorization = "system.ftpServer/security/authorization";

        #region Helpers

        /// <summary>
        /// FtpSiteName wins when set, otherwise WebsiteName; with WebsiteName naming an existing
        /// web site, CreateFtpSite finds that site and only adds an ftp binding to it.
        /// </summary>
        private static string SiteName(FtpSitePDto ftp)
        {
            return string.IsNullOrEmpty(ftp.FtpSiteName) ? ftp.WebsiteName : ftp.FtpSiteName;
        }

        /// <summary>The virtual directory of the website in DefaultFtpSite: VirtualDirName, else the site's name.</summary>
        private static string VirtualPath(FtpSitePDto ftp)
        {
            // Slashes are trimmed and one leading slash added, so VirtualDirName "/shop/" and
            // "shop" both give "/shop"; with VirtualDirName empty and the site name "shop" the
            // result is also "/shop".
            return "/" + (string.IsNullOrEmpty(ftp.VirtualDirName) ? SiteName(ftp) : ftp.VirtualDirName).Trim('/');
        }

        private static Site FindFtpSite(ServerManager manager, string name)
        {
            // An empty name yields null before the Sites indexer is used. A site with no ftp
            // binding counts as absent, so a plain web site is not an FTP site here; CreateFtpSite
            // relies on this to tell an existing FTP site (Exists) from a web site that only needs
            // a binding.
            var site = string.IsNullOrEmpty(name) ? null : manager.Sites[name];
            return site != null && site.Bindings.Any(b => b.Protocol == "ftp") ? site : null;
        }

        private static string BindingInformation(FtpSitePDto ftp)
        {
            return (string.IsNullOrEmpty(ftp.IpAddress) ? "*" : ftp.IpAddress) + ":" + (ftp.Port == 0 ? 21 : ftp.Port) + ":";
        }

        private static ConfigurationElement Authentication(Site site, string name)
        {
            // Walks ftpServer/security/authentication inside the site's own element; name is the
            // scheme element, such as basicAuthentication or anonymousAuthentication.
            return site.GetChildElement("ftpServer").GetChildElement("security").GetChildElement("authentication").GetChildElement(name);
        }

        private static ConfigurationElement LogFile(Site site)
        {
            return site.GetChildElement("ftpServer").GetChildElement("logFile");
        }

        private static ConfigurationElementCollection Rules(ServerManager manager, string locationPath)
        {
            // The collection belongs to the section at locationPath, so changes apply to that site
            // or virtual directory only and are saved by the caller's CommitChanges.
            return manager.GetApplicationHostConfiguration().GetSection(Authorization, locationPath).GetCollection();
        }

        private static ConfigurationElementCollection ClearRules(ServerManager manager, string locationPath)
        {
            var rules = Rules(manager, locationPath);
            // Iterates over a ToList snapshot because removing from the live collection while
            // enumerating it would break the enumeration; the emptied collection is returned so
            // Authorize can add its single rule to it.
            foreach (var rule in rules.ToList())
                rules.Remove(rule);
            return rules;
        }

        private static void SetAnonymous(Site site, FtpSitePDto ftp)
        {
            var anonymous = Authentication(site, "anonymousAuthentication");
            // All three values are written whether or not anonymous access is allowed, so turning
            // it off also stores whatever AnonymousUser and AnonymousUserPass the request carries.
            anonymous["enabled"] = ftp.AllowAnonymous;
            anonymous["userName"] = ftp.AnonymousUser;
            anonymous["password"] = ftp.AnonymousUserPass;
        }

        /// <summary>One allow rule at the location: FtpUserName (all users when empty) with Read and Write as set.</summary>
        private static void Authorize(ServerManager manager, string locationPath, FtpSitePDto ftp)
        {
            // Existing rules at the location are cleared first, so afterwards exactly one allow
            // rule is there. Permissions come from the set flags: Read 1 and Write 0 give "Read",
            // both set give "Read, Write", neither gives an empty string.
            var rules = ClearRules(manager, locationPath);
            var rule = rules.CreateElement("add");
            rule["accessType"] = "Allow";
            rule["users"] = string.IsNullOrEmpty(ftp.FtpUserName) ? "*" : ftp.FtpUserName;
            rule["permissions"] = string.Join(", ", new[] { ftp.Read != 0 ? "Read" : null, ftp.Write != 0 ? "Write" : null }.Where(p => p != null));
            rules.Add(rule);
        }

        private static FtpSitePDto Info(ServerManager manager, Site site)
        {
            // Reverses what CreateFtpSite wrote. The first ftp binding "*:21:" splits into "*",
            // "21" and "", so IpAddress comes back empty and Port 21. Only the first authorization
            // rule at the site's location is read: users "*" maps back to a null FtpUserName, and
            // Read and Write are 1 when their word appears in permissions. FtpFolder is the root
            // virtual directory's physical path; the anonymous password is not returned.
            var binding = site.Bindings.First(b => b.Protocol == "ftp").BindingInformation.Split(':');
            var anonymous = Authentication(site, "anonymousAuthentication");
            var rule = Rules(manager, site.Name).FirstOrDefault();
            var permissions = Convert.ToString(rule?["permissions"]) ?? "";
            var users = Convert.ToString(rule?["users"]);
            return new FtpSitePDto
            {
                FtpServerType = Providers.Iis, FtpSiteName = site.Name, IpAddress = binding[0] == "*" ? "" : binding[0], Port = uint.Parse(binding[1]),
                FtpFolder = site.Applications["/"].VirtualDirectories["/"].PhysicalPath,
                AllowAnonymous = Convert.ToBoolean(anonymous["enabled"]), AnonymousUser = Convert.ToString(anonymous["userName"]),
                LoggingEnabled = Convert.ToBoolean(LogFile(site)["enabled"]), LogFolder = Convert.ToString(LogFile(site)["directory"]),
                Read = (short)(permissions.Contains("Read") ? 1 : 0), Write = (short)(permissions.Contains("Write") ? 1 : 0),
                FtpUserName = users == "*" ? null : users
            };
        }

        /// <summary>
        /// Each call opens its own ServerManager and disposes it afterwards; work decides whether
        /// to commit. An exception inside work is logged and written onto the caller's status
        /// object as Failed with the exception message.
        /// </summary>
        private T Run<T>(T status, Func<ServerManager, T> work) where T : StatusPDto
        {
            try
            {
                using (var manager = new ServerManager())
                    return work(manager);
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                return LocalSystem.Fail(status, Failed, ex.Message);
            }
        }

        /// <summary>Runs change on the FTP site and commits what it changed when it answers success.</summary>
        private T Change<T>(string siteName, T status, Func<ServerManager, Site, T> change) where T : StatusPDto
        {
            // The site must have an ftp binding, else NotFound without any change. The status
            // returned by change replaces the one passed in, and CommitChanges runs only when it
            // is a success, so a failed change leaves applicationHost.config as it was.
            return Run(status, manager =>
            {
                var site = FindFtpSite(manager, siteName);
                if (site == null)
                    return LocalSystem.Fail(status, NotFound, "The FTP site " + siteName + " does not exist.");
                status = change(manager, site);
                if (status.IsSuccess)
                    manager.CommitChanges();
                return status;
            });
        }

        private static T Copy<T>(T status, StatusPDto from) where T : StatusPDto
        {
            // Moves another call's error onto a status of the caller's own type; on success the
            // given status is returned untouched.
            return from.IsSuccess ? status : LocalSystem.Fail(status, from.ErrorCode, from.ErrorDesc);
        }

        private static ActiveDirectoryManager Domain(string domainController)
        {
            // A new ActiveDirectoryManager for each operation, bound to the given domain
            // controller and logging in with the FtpAdAdmin and FtpAdAdminPassword appSettings.
            return ActiveDirectoryFactory.CreateActiveDirectoryObject(new ActiveDirectorySettingsPDto
            {
                DomainController = domainController, ADAdmin = System.Configuration.ConfigurationManager.AppSettings["FtpAdAdmin"],
                ADAdminPassword = System.Configuration.ConfigurationManager.AppSettings["FtpAdAdminPassword"]
            }, new HCLogging(HCLoggingModule.ActiveDirectory));
        }

        /// <summary>Runs work on the user with that login in the domain; NotFound when there is none.</summary>
        private T WithUser<T>(T status, string domainController, string userName, Func<ActiveDirectoryManager, ActiveDirectoryUserPDto, StatusPDto> work)
            where T : StatusPDto
        {
            try
            {
                // The account is found by login through CheckObjectExistsInAd; a null answer is
                // NotFound, otherwise work's result is copied onto the typed status with Copy.
                var domain = Domain(domainController);
                var user = domain.CheckObjectExistsInAd(userName, null);
                return user == null ? LocalSystem.Fail(status, NotFound, "The user " + userName + " does not exist.") : Copy(status, work(domain, user));
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                return LocalSystem.Fail(status, Failed, ex.Message);
            }
        }

        #endregion

        #region FtpSite Operations

        public override StatusPDto CreateFtpSite(FtpSitePDto ftpManager)
        {
            // With DefaultFtpSite set, the website becomes a virtual directory of that FTP site
            // instead of a site of its own; Change answers NotFound when that FTP site is missing.
            // The authorization rule goes to the location site name plus virtual path, e.g.
            // "ftp/shop" for DefaultFtpSite "ftp" and VirtualPath "/shop".
            if (!string.IsNullOrEmpty(ftpManager.DefaultFtpSite))
                return Change(ftpManager.DefaultFtpSite, new StatusPDto(), (manager, site) =>
                {
                    var directories = site.Applications["/"].VirtualDirectories;
                    if (directories[VirtualPath(ftpManager)] != null)
                        return LocalSystem.Fail(new StatusPDto(), Exists, "The virtual directory " + VirtualPath(ftpManager) + " exists.");
                    // The folder is created before the virtual directory points at it;
                    // Directory.CreateDirectory does nothing when it is already there.
                    Directory.CreateDirectory(ftpManager.FtpFolder);
                    directories.Add(VirtualPath(ftpManager), ftpManager.FtpFolder);
                    Authorize(manager, site.Name + VirtualPath(ftpManager), ftpManager);
                    return new StatusPDto();
                });
            var name = SiteName(ftpManager);
            // Checked before opening ServerManager, so a request with neither FtpSiteName nor
            // WebsiteName fails at once as Failed.
            if (string.IsNullOrEmpty(name))
                return LocalSystem.Fail(new StatusPDto(), Failed, "The FTP site has no name.");
            return Run(new StatusPDto(), manager =>
            {
                // An existing FTP site of this name is refused as Exists. A site of this name
                // without an ftp binding is a web site and only gets an ftp binding, keeping its
                // own root folder, so FtpFolder is neither created nor used in that case.
                if (FindFtpSite(manager, name) != null)
                    return LocalSystem.Fail(new StatusPDto(), Exists, "The FTP site " + name + " exists.");
                var site = manager.Sites[name];
                if (site != null)
                    site.Bindings.Add(BindingInformation(ftpManager), "ftp");
                else
                {
                    // Only a new site gets FtpFolder as its root, created first.
                    Directory.CreateDirectory(ftpManager.FtpFolder);
                    site = manager.Sites.Add(name, "ftp", BindingInformation(ftpManager), ftpManager.FtpFolder);
                }
                // Basic authentication is switched on for every site created here; anonymous
                // access, logging and the single authorization rule follow the request. Run does
                // not commit, so CommitChanges below saves all of it at once.
                Authentication(site, "basicAuthentication")["enabled"] = true;
                SetAnonymous(site, ftpManager);
                LogFile(site)["enabled"] = ftpManager.LoggingEnabled;
                LogFile(site)["directory"] = ftpManager.LogFolder;
                Authorize(manager, name, ftpManager);
                manager.CommitChanges();
                return new StatusPDto();
            });
        }

        public override StatusPDto DeleteFtpSite(FtpSitePDto ftpManager)
        {
            // Removing the virtual directory also removes its location path, which holds the
            // authorization rule CreateFtpSite put there.
            if (!string.IsNullOrEmpty(ftpManager.DefaultFtpSite))
                return Change(ftpManager.DefaultFtpSite, new StatusPDto(), (manager, site) =>
                {
                    var directories = site.Applications["/"].VirtualDirectories;
                    var directory = directories[VirtualPath(ftpManager)];
                    if (directory == null)
                        return LocalSystem.Fail(new StatusPDto(), NotFound, "The virtual directory " + VirtualPath(ftpManager) + " does not exist.");
                    directories.Remove(directory);
                    manager.GetApplicationHostConfiguration().RemoveLocationPath(site.Name + VirtualPath(ftpManager));
                    return new StatusPDto();
                });
            return Change(SiteName(ftpManager), new StatusPDto(), (manager, site) =>
            {
                // Only ftp bindings are removed (ToList first, as the collection changes). If
                // other bindings remain, the site is a web site with FTP publishing: it stays and
                // only its authorization rules are cleared. Otherwise the site and its whole
                // location path are removed.
                foreach (var binding in site.Bindings.Where(b => b.Protocol == "ftp").ToList())
                    site.Bindings.Remove(binding);
                if (site.Bindings.Any())
                    ClearRules(manager, site.Name);
                else
                {
                    manager.Sites.Remove(site);
                    manager.GetApplicationHostConfiguration().RemoveLocationPath(site.Name);
                }
                return new StatusPDto();
            });
        }

        public override FtpResultPDto FtpSiteExists(FtpSitePDto ftpManager)
        {
            // With DefaultFtpSite set, existence means the virtual directory is there under that
            // FTP site; a missing FTP site makes the ?. chain null, which compares as false.
            return Run(new FtpResultPDto(), manager => new FtpResultPDto
            {
                Exists = string.IsNullOrEmpty(ftpManager.DefaultFtpSite) ? FindFtpSite(manager, SiteName(ftpManager)) != null
                    : FindFtpSite(manager, ftpManager.DefaultFtpSite)?.Applications["/"].VirtualDirectories[VirtualPath(ftpManager)] != null
            });
        }

        public override FtpSitePDto GetFtpInfo(FtpSitePDto ftpManager)
        {
            // Looks up by SiteName only, ignoring DefaultFtpSite. A missing site is reported on
            // the request object itself, which is returned in place of the settings.
            return Run(ftpManager, manager =>
            {
                var site = FindFtpSite(manager, SiteName(ftpManager));
                return site == null ? LocalSystem.Fail(ftpManager, NotFound, "The FTP site " + SiteName(ftpManager) + " does not exist.") : Info(manager, site);
            });
        }

        public override StatusPDto UpdateFtpInfo(FtpSitePDto ftpManager)
        {
            // Only the parts whose Update flag is set are written. IpAddressUpdate rebuilds the
            // first ftp binding from both IpAddress and Port, so a request with Port 0 moves the
            // site to port 21.
            return Change(SiteName(ftpManager), new StatusPDto(), (manager, site) =>
            {
                if (ftpManager.AllowAnonymousUpdate)
                    SetAnonymous(site, ftpManager);
                if (ftpManager.LoggingUpdate)
                    LogFile(site)["enabled"] = ftpManager.LoggingEnabled;
                if (ftpManager.LogFolderUpdate)
                    LogFile(site)["directory"] = ftpManager.LogFolder;
                if (ftpManager.IpAddressUpdate)
                    site.Bindings.First(b => b.Protocol == "ftp").BindingInformation = BindingInformation(ftpManager);
                return new StatusPDto();
            });
        }

        public override FtpSitesPDto GetFtpSiteList()
        {
            // Sites without an ftp binding are filtered out through FindFtpSite; each remaining
            // one is read with Info inside the same ServerManager.
            return Run(new FtpSitesPDto(), manager => new FtpSitesPDto
            {
                FtpSites = manager.Sites.Where(site => FindFtpSite(manager, site.Name) != null).Select(site => Info(manager, site)).ToList()
            });
        }

        /// <summary>IIS's major version, MajorVersion under HKLM\SOFTWARE\Microsoft\InetStp.</summary>
        public override FtpResultPDto GetFtpVersion()
        {
            // Reads the registry directly, outside Run. A missing key gives null through ?., and a
            // missing key or value is reported as NotFound; otherwise the value is converted to a
            // short.
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp"))
            {
                var version = key?.GetValue("MajorVersion");
                return version == null ? LocalSystem.Fail(new FtpResultPDto(), NotFound, @"IIS is not installed (no HKLM\SOFTWARE\Microsoft\InetStp MajorVersion).")
                    : new FtpResultPDto { Version = Convert.ToInt16(version) };
            }
        }

        #endregion FtpSite Operations

        #region User Management

        /// <summary>
        /// The user goes in OuName (a DN, or an OU of that name under the domain; CN=Users when empty), enabled
        /// unless AccountDisabled is 1; PermittedPath (made when missing) becomes msIIS-FTPRoot (its parent) and
        /// msIIS-FTPDir (its name); GroupName, when given, must exist.
        /// </summary>
        public override StatusPDto CreateFtpUser(FtpUserPDto ftpUser)
        {
            try
            {
                // DomainController is used when set, otherwise DcName.
                var domain = Domain(ftpUser.DomainController ?? ftpUser.DcName);
                // An empty OuName gives CN=Users under RootDomainDN; an OuName containing "=" is
                // taken as a full DN; any other OuName, e.g. "Sales", leaves the DN null and is
                // passed only as OrganizationName.
                var user = domain.CreateActiveDirectoryUser(new ActiveDirectoryUserPDto
                {
                    UserName = ftpUser.UserName, Password = ftpUser.Password, OrganizationName = ftpUser.OuName,
                    OrganizationOuDn = string.IsNullOrEmpty(ftpUser.OuName) ? "CN=Users," + domain.RootDomainDN : ftpUser.OuName.Contains("=") ? ftpUser.OuName : null
                });
                // Each later step runs only while the status is a success, in this order:
                // description, FTP folder, group, disable. A failing step stops the rest and is
                // returned, while the account already created remains.
                var status = Copy(new StatusPDto(), user);
                if (status.IsSuccess && !string.IsNullOrEmpty(ftpUser.Desc))
                    status = domain.SetObjectProperty(user.UserDn, ActiveDirectoryManager.Description, ftpUser.Desc);
                if (status.IsSuccess && !string.IsNullOrEmpty(ftpUser.PermittedPath))
                {
                    // GetFullPath normalizes the path, and the trailing separator is trimmed so
                    // GetFileName is not empty: D:\ftp\alice\ becomes D:\ftp\alice, giving
                    // msIIS-FTPRoot D:\ftp and msIIS-FTPDir alice.
                    var path = Path.GetFullPath(ftpUser.PermittedPath).TrimEnd(Path.DirectorySeparatorChar);
                    Directory.CreateDirectory(path);
                    status = domain.SetObjectProperty(user.UserDn, "msIIS-FTPRoot", Path.GetDirectoryName(path));
                    if (status.IsSuccess)
                        status = domain.SetObjectProperty(user.UserDn, "msIIS-FTPDir", Path.GetFileName(path));
                }
                if (status.IsSuccess && !string.IsNullOrEmpty(ftpUser.GroupName))
                {
                    // The group is looked up as a group object. AddMemberToGroup answers a bool,
                    // and its failure text comes from the manager's ErrorReason.
                    var group = domain.CheckObjectExistsInAd(ftpUser.GroupName, null, objectClass.GROUP);
                    status = group == null ? LocalSystem.Fail(new StatusPDto(), NotFound, "The group " + ftpUser.GroupName + " does not exist.")
                        : domain.AddMemberToGroup(group.UserDn, user.UserDn) ? status : LocalSystem.Fail(new StatusPDto(), Failed, domain.ErrorReason);
                }
                // Disabling comes last, after the account has its description, folder and group.
                if (status.IsSuccess && ftpUser.AccountDisabled == 1)
                    status = domain.DisableUserAccount(user);
                return status;
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message);
                return LocalSystem.Fail(new StatusPDto(), Failed, ex.Message);
            }
        }

        public override StatusPDto DeleteFtpUser(string userName, string dcName)
        {
            // WithUser reports a missing account as NotFound before DeleteActiveDirectoryUser is
            // called.
            return WithUser(new StatusPDto(), dcName, userName, (domain, user) => domain.DeleteActiveDirectoryUser(user));
        }

        public override StatusPDto SetFtpPermissions(FolderSecurityPDto folderSecurity)
        {
            // Folder rights are set on this machine through LocalSystem, not through IIS.
            return LocalSystem.SetPermissions(folderSecurity);
        }

        public override FtpResultPDto CheckFtpUserExistence(string userName, string dcName)
        {
            // The work does nothing, so success means the account was found. A NotFound answer is
            // replaced by a fresh FtpResultPDto, so that error is not passed on; any other failure
            // keeps its error, with Exists false.
            var result = WithUser(new FtpResultPDto(), dcName, userName, (domain, user) => new StatusPDto());
            result.Exists = result.IsSuccess;
            return result.ErrorCode == NotFound ? new FtpResultPDto() : result;
        }

        public override FtpResultPDto EnableDisableFtpUser(FtpUserPDto ftpUser)
        {
            // AccountDisabled 1 disables the account; any other value enables it.
            return WithUser(new FtpResultPDto(), ftpUser.DomainController ?? ftpUser.DcName, ftpUser.UserName,
                (domain, user) => ftpUser.AccountDisabled == 1 ? domain.DisableUserAccount(user) : domain.EnableUserAccount(user));
        }

        public override FtpResultPDto ChangeFtpUserPassword(FtpUserPDto ftpUser)
        {
            return WithUser(new FtpResultPDto(), ftpUser.DomainController ?? ftpUser.DcName, ftpUser.UserName, (domain, user) =>
            {
                // The new password is placed on the looked-up user object, which SetUserPassword
                // then applies.
                user.Password = ftpUser.Password;
                return domain.SetUserPassword(user);
            });
        }

        #endregion User Management
    }
}
