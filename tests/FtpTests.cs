/*
 * Exercises the FTP service over SOAP against an IIS configuration file in a temporary folder and
 * a directory server reached over LDAP on the loopback address. FtpFixture starts one program with
 * WebServerType 1 and ApplicationHostConfig pointing into its folder. Tests check results through
 * the service, by loading that applicationHost.config as XML, by looking up accounts through
 * Entry, or with getfacl. An eight-character suffix per test keeps site and user names apart in
 * the shared program and directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Common.Provisioning.Dtos.WebServer;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    public class FtpFixture : IDisposable
    {
        /// <summary>
        /// A unique folder under the temp path holds the config file, site folders, logs and user
        /// folders; Dispose deletes it with everything in it.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
        public string Config => Path.Combine(Folder, "applicationHost.config");
        public ProgramHost Host { get; }

        public FtpFixture()
        {
            // WebServerType is passed as 1, and ApplicationHostConfig points the program at the
            // config file inside the fixture folder.
            Host = ProgramHost.Start(new Dictionary<string, string> { { "WebServerType", "1" }, { "ApplicationHostConfig", Config } });
        }

        public void Dispose()
        {
            // The program stops before its folder is removed.
            Host.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The FTP job over SOAP: IIS FTP sites in the Microsoft.Web.Administration stand-in's file, users on the Samba AD
    /// DC that .ci/services/40-samba-ad.sh runs (a program of its own, as the AD tests have).
    /// </summary>
    public class FtpTests : IClassFixture<FtpFixture>
    {
        private const string Iis = "iis";
        private const string Server = "127.0.0.1";
        private readonly FtpFixture _fx;
        private readonly IFtpServerService _ftp;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own eight hex digits
        /// for site and user names.
        /// </summary>
        private readonly string _id = Guid.NewGuid().ToString("N").Substring(0, 8);

        public FtpTests(FtpFixture fx)
        {
            _fx = fx;
            _ftp = fx.Host.Open<IFtpServerService>("FtpServerService");
        }

        /// <summary>
        /// The site folder is named after the site inside the fixture folder, Read is 1, logging is
        /// on, and all sites share one logs folder; calls with port 0 only reuse this to rebuild
        /// the folder path or the name.
        /// </summary>
        private FtpSitePDto Site(string name, uint port) => new FtpSitePDto
        {
            FtpServerType = Iis, FtpSiteName = name, IpAddress = "127.0.0.1", Port = port, FtpFolder = Path.Combine(_fx.Folder, name),
            Read = 1, LoggingEnabled = true, LogFolder = Path.Combine(_fx.Folder, "logs")
        };

        /// <summary>
        /// Searches the domain root by sAMAccountName. FindOne returns null when nothing matches,
        /// so this is only called for logins that exist.
        /// </summary>
        private static DirectoryEntry Entry(string login) =>
            new DirectorySearcher(new DirectoryEntry("LDAP://" + Server + "/DC=example,DC=local", "Administrator@example.local", "Passw0rd!Adm"),
                "(sAMAccountName=" + login + ")").FindOne().GetDirectoryEntry();

        /// <summary>
        /// Adds the domain's UPN suffix to the login and checks the password by binding through
        /// ActiveDirectoryTests.CanBind.
        /// </summary>
        private static bool CanBind(string login, string password) => ActiveDirectoryTests.CanBind(login + "@example.local", password);

        [Fact]
        public void SitesAreCreatedListedUpdatedAndDeleted()
        {
            string one = "ftp1-" + _id, two = "ftp2-" + _id;
            Assert.True(_ftp.CreateFtpSite(Site(one, 2121)).IsSuccess);
            Assert.True(_ftp.CreateFtpSite(Site(two, 2122)).IsSuccess);
            // Assert.Subset checks that both new names are among the listed sites; sites of other
            // tests may appear too.
            Assert.Subset(new HashSet<string>(_ftp.GetFtpSiteList(Iis).FtpSites.Select(s => s.FtpSiteName)), new HashSet<string> { one, two });

            var info = _ftp.GetFtpInfo(new FtpSitePDto { FtpServerType = Iis, FtpSiteName = one });
            // Object arrays let one assertion compare every field, so the literals must match the
            // DTO types: 2121u as uint, and Read and Write as short.
            Assert.Equal(new object[] { "127.0.0.1", 2121u, Site(one, 0).FtpFolder, true, false, (short)1, (short)0 },
                new object[] { info.IpAddress, info.Port, info.FtpFolder, info.LoggingEnabled, info.AllowAnonymous, info.Read, info.Write });

            // Only the flagged groups change: logging with its folder, and anonymous access with
            // its user. The port is not sent and reads back as 2121.
            Assert.True(_ftp.UpdateFtpInfo(new FtpSitePDto
            {
                FtpServerType = Iis, FtpSiteName = one, LoggingUpdate = true, LoggingEnabled = false, LogFolderUpdate = true, LogFolder = "/var/log/ftp-" + _id,
                AllowAnonymousUpdate = true, AllowAnonymous = true, AnonymousUser = "anon-" + _id
            }).IsSuccess);
            info = _ftp.GetFtpInfo(new FtpSitePDto { FtpServerType = Iis, FtpSiteName = one });
            Assert.Equal(new object[] { false, "/var/log/ftp-" + _id, true, "anon-" + _id, 2121u },
                new object[] { info.LoggingEnabled, info.LogFolder, info.AllowAnonymous, info.AnonymousUser, info.Port });

            // The existence check gets the name in WebsiteName here and still finds the FTP site.
            Assert.True(_ftp.FtpSiteExists(new FtpSitePDto { FtpServerType = Iis, WebsiteName = one }).Exists);
            Assert.True(_ftp.DeleteFtpSite(new FtpSitePDto { FtpServerType = Iis, FtpSiteName = one }).IsSuccess);
            Assert.False(_ftp.FtpSiteExists(new FtpSitePDto { FtpServerType = Iis, FtpSiteName = one }).Exists);
            // A site without a name is refused.
            Assert.False(_ftp.CreateFtpSite(new FtpSitePDto { FtpServerType = Iis, FtpFolder = _fx.Folder }).IsSuccess);
        }

        [Fact]
        public void SiteRules()
        {
            string name = "ftp3-" + _id, folder = Path.Combine(_fx.Folder, "web-" + _id);
            Assert.True(_ftp.CreateFtpSite(Site(name, 2123)).IsSuccess);
            // A second site with an existing name is refused with ErrorCode Exists even on a free
            // port, and updating an unknown site yields NotFound.
            Assert.Equal("Exists", _ftp.CreateFtpSite(Site(name, 2124)).ErrorCode);
            Assert.Equal("NotFound", _ftp.UpdateFtpInfo(new FtpSitePDto { FtpServerType = Iis, FtpSiteName = "no-" + name }).ErrorCode);

            // DefaultFtpSite plus WebsiteName adds a virtual directory for the website inside the
            // existing FTP site. Read 1 and Write 1 together give the permissions text Read,
            // Write.
            var inDefault = new FtpSitePDto { FtpServerType = Iis, DefaultFtpSite = name, WebsiteName = "web-" + _id, FtpFolder = folder, Read = 1, Write = 1 };
            Assert.True(_ftp.CreateFtpSite(inDefault).IsSuccess);
            Assert.Equal("Exists", _ftp.CreateFtpSite(inDefault).ErrorCode);
            // The config file is checked directly: the virtual directory at /web-<id> must point
            // at the folder, and the location site/web-<id> must hold one access entry with both
            // permissions.
            var config = XDocument.Load(_fx.Config);
            Assert.Equal(folder, (string)config.Descendants("virtualDirectory").Single(d => (string)d.Attribute("path") == "/web-" + _id).Attribute("physicalPath"));
            Assert.Equal("Read, Write", (string)config.Root.Elements("location").Single(l => (string)l.Attribute("path") == name + "/web-" + _id)
                .Descendants("add").Single().Attribute("permissions"));
            Assert.True(_ftp.FtpSiteExists(inDefault).Exists);
            // Deleting the virtual directory leaves the parent FTP site in place, as the last
            // check shows.
            Assert.True(_ftp.DeleteFtpSite(inDefault).IsSuccess);
            Assert.False(_ftp.FtpSiteExists(inDefault).Exists);
            Assert.True(_ftp.FtpSiteExists(Site(name, 0)).Exists);
        }

        [Fact]
        public void DomainUsersAndFolderPermissions()
        {
            string one = "fa" + _id, two = "fb" + _id, password = "Ftp!" + _id + "x";
            foreach (var login in new[] { one, two })
                Assert.True(_ftp.CreateFtpUser(new FtpUserPDto
                    { FtpServerType = Iis, UserName = login, Password = password, DomainController = Server, PermittedPath = Path.Combine(_fx.Folder, login) }).IsSuccess);
            Assert.Equal(new[] { _fx.Folder, two }, new[] { Entry(two).Properties["msIIS-FTPRoot"].Value, Entry(two).Properties["msIIS-FTPDir"].Value });
            Assert.True(Directory.Exists(Path.Combine(_fx.Folder, two)));
            // A second user with an existing login is refused.
            Assert.False(_ftp.CreateFtpUser(new FtpUserPDto { FtpServerType = Iis, UserName = one, Password = password, DomainController = Server }).IsSuccess);

            // Enable and disable take the controller in DcName, not DomainController;
            // AccountDisabled 1 and 0 leave different userAccountControl values, which are read
            // back over LDAP.
            Assert.True(_ftp.EnableDisableFtpUser(new FtpUserPDto { FtpServerType = Iis, UserName = one, DcName = Server, AccountDisabled = 1 }).IsSuccess);
            Assert.Equal("514", Entry(one).Properties["userAccountControl"].Value.ToString());
            Assert.True(_ftp.EnableDisableFtpUser(new FtpUserPDto { FtpServerType = Iis, UserName = one, DcName = Server, AccountDisabled = 0 }).IsSuccess);
            Assert.Equal("512", Entry(one).Properties["userAccountControl"].Value.ToString());

            Assert.True(_ftp.ChangeFtpUserPassword(new FtpUserPDto { FtpServerType = Iis, UserName = two, DcName = Server, Password = password + "2" }).IsSuccess);
            Assert.True(CanBind(two, password + "2")); // Samba still takes the old one for an hour (old password allowed period)

            var folder = Path.Combine(_fx.Folder, one);
            // A grant of Read to the account nobody must appear as an ACL entry on the first
            // user's folder.
            Assert.True(_ftp.SetFtpPermissions(new FolderSecurityPDto { FtpServerType = Iis, FolderPath = folder, Operation = "Grant", Trustee = "nobody", Permissions = "Read" }).IsSuccess);
            // getfacl -c leaves out the comment header and -p keeps the leading slash; the output
            // must contain the named-user entry with r--, which is read without write or execute.
            var acl = Process.Start(new ProcessStartInfo("getfacl", "-c -p " + folder) { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd();
            Assert.Contains("user:nobody:r--", acl);

            foreach (var login in new[] { one, two })
            {
                // Each login exists before deletion and not after; deleting it a second time then
                // gives ErrorCode NotFound.
                Assert.True(_ftp.CheckFtpUserExistence(Iis, login, Server).Exists);
                Assert.True(_ftp.DeleteFtpUser(Iis, login, Server).IsSuccess);
                Assert.False(_ftp.CheckFtpUserExistence(Iis, login, Server).Exists);
            }
            Assert.Equal("NotFound", _ftp.DeleteFtpUser(Iis, one, Server).ErrorCode);
        }

        [Fact]
        public void CompleteWebsiteCreatesItsFtpSiteAndUser()
        {
            var web = _fx.Host.Open<IWebServerService>("WebServerService");
            string name = "site-" + _id, login = "fw" + _id;
            // One call creates the website, its FTP site and a domain user. The result has
            // separate flags for the FTP site and the user, and ErrorDetails is shown when either
            // flag is false.
            var creation = web.CreateCompleteWebsite(
                new WebsitePDto { WebsiteName = name, RootFolderPath = Path.Combine(_fx.Folder, name), IpAddress = "127.0.0.1", Port = 18080 },
                new WebsiteCreationInputPDto { CreateFtpUser = true, FtpServerType = Iis, FtpUserName = login, FtpUserPassword = "Ftp!" + _id + "w", DomainControllerName = Server });
            Assert.True(creation.FtpSiteCreated && creation.FtpUserCreated, creation.ErrorDetails);
            var info = _ftp.GetFtpInfo(new FtpSitePDto { FtpServerType = Iis, WebsiteName = name });
            // The website's FTP site is found by WebsiteName and listens on 21, not on the
            // website's 18080; it names the new user and has Write 1.
            Assert.Equal(new object[] { 21u, login, (short)1 }, new object[] { info.Port, info.FtpUserName, info.Write });
            // The user's msIIS-FTPDir is the website name.
            Assert.Equal(name, Entry(login).Properties["msIIS-FTPDir"].Value);
            Assert.True(CanBind(login, "Ftp!" + _id + "w"));

            // Deleting the FTP site by website name leaves the website itself in place; the FTP
            // user is deleted separately afterwards.
            Assert.True(_ftp.DeleteFtpSite(new FtpSitePDto { FtpServerType = Iis, WebsiteName = name }).IsSuccess);
            Assert.True(web.WebsiteExists(new WebsiteExistencePDto { WebsiteName = name }).Exists);
            Assert.True(_ftp.DeleteFtpUser(Iis, login, Server).IsSuccess);
        }
    }
}
