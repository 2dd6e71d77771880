/*
 * Exercises the web server job of the running program through its WebServerService SOAP contract,
 * once per server mode. WebServerTests share the "program" collection host and judge each change
 * by real HTTP and HTTPS requests to 127.0.0.1. IisWebServerTests start their own host with
 * WebServerType 1 and judge each change by reading back the applicationHost.config XML that host
 * maintains. Every test instance derives a unique site name from a GUID, so tests never touch each
 * other's sites. Certificates are made by asking the service for a CSR, self-signing it with the
 * openssl command line, then installing the result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The web server job over SOAP: with WebServerType 2 against the nginx of .ci/services/50-nginx.sh
    /// (sites on 127.0.0.1:18080), with WebServerType 1 against the IIS stand-in's applicationHost file.
    /// </summary>
    [Collection("program")]
    public class WebServerTests : IDisposable
    {
        /// <summary>
        /// Shared program host; each test opens its own IWebServerService proxy from it.
        /// </summary>
        private readonly ProgramFixture _fx;
        /// <summary>
        /// Unique temp folder per test instance holding the site root, docs and ssl folders; it is
        /// removed in Dispose.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "web-" + Guid.NewGuid().ToString("N"));
        private readonly string _name;

        public WebServerTests(ProgramFixture fx)
        {
            _fx = fx;
            // Site name is the temp folder name plus ".test", so it is unique per instance and
            // also serves as the Host header in requests.
            _name = Path.GetFileName(_dir) + ".test";
        }

        public void Dispose()
        {
            // A site left behind whose folders are gone would fail nginx -t for every later change.
            _fx.Host.Open<IWebServerService>("WebServerService").DeleteWebsite(Site());
            // The folder may never have been created if a test failed before CreateWebsite, hence
            // the existence check.
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        private WebsitePDto Site() => new WebsitePDto { WebsiteName = _name, RootFolderPath = Path.Combine(_dir, "root"), IpAddress = "127.0.0.1", Port = 18080 };

        /// <summary>Status code and body of http://host:port/path on 127.0.0.1.</summary>
        private static Tuple<int, string> Get(string host, string path = "/", string scheme = "http", int port = 18080)
        {
            var request = (HttpWebRequest)WebRequest.Create(scheme + "://127.0.0.1:" + port + path);
            request.Host = host;
            request.KeepAlive = false;
            // Accepts any server certificate, which the self-signed certificate used by the https
            // request needs.
            request.ServerCertificateValidationCallback = (a, b, c, d) => true;
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Non-success statuses such as 404 arrive as a WebException carrying a Response,
                // which is used so callers can assert on the code; failures with no response still
                // propagate.
                response = (HttpWebResponse)ex.Response;
            }
            // Result is (status, body), for example (404, the server's error page).
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return Tuple.Create((int)response.StatusCode, reader.ReadToEnd());
        }

        [Fact]
        public void NginxSiteAnswersWithItsHostHeadersAndFollowsItsState()
        {
            var web = _fx.Host.Open<IWebServerService>("WebServerService");
            Assert.True(web.CreateWebsite(Site()).IsSuccess);
            // Expects the new site's default content to contain its own name, showing the request
            // reached this site and not another server block.
            Assert.Contains(_name, Get(_name).Item2);
            Assert.Contains(_name, web.GetAllWebsites(new WebsitePDto()).Websites);

            Assert.True(web.AddHostHeader(new HostHeaderPDto { WebsiteName = _name, HostHeaderName = "www." + _name }).IsSuccess);
            Assert.Equal(200, Get("www." + _name).Item1);
            // Host headers are listed in order: the site name added at creation first, then the
            // alias.
            Assert.Equal(new[] { _name, "www." + _name }, web.GetHostHeaders(new HostHeaderPDto { WebsiteName = _name }).HostHeaders.Select(h => h.HostHeaderName));

            Assert.True(web.StopSite(Site()).IsSuccess);
            // A stopped site still gets an HTTP answer of 404 on the same port rather than a
            // refused connection.
            Assert.Equal(404, Get(_name).Item1);
            Assert.Equal("Stopped", web.GetSiteStatus(new WebsiteStatePDto { WebsiteName = _name }).State);
            Assert.True(web.StartSite(Site()).IsSuccess);
            Assert.Equal(200, Get(_name).Item1);

            Assert.True(web.DeleteWebsite(Site()).IsSuccess);
            Assert.Equal(404, Get(_name).Item1);
            Assert.False(web.WebsiteExists(new WebsiteExistencePDto { WebsiteName = _name }).Exists);
        }

        [Fact]
        public void NginxSiteRules()
        {
            var web = _fx.Host.Open<IWebServerService>("WebServerService");
            Assert.True(web.CreateWebsite(Site()).IsSuccess);
            // A second create with the same name must fail with ErrorCode "Exists".
            Assert.Equal("Exists", web.CreateWebsite(Site()).ErrorCode);

            File.WriteAllText(Path.Combine(Site().RootFolderPath, "missing.html"), "custom missing page");
            // For type FILE, Contents is an absolute path to the page, and any missing URL such as
            // "/nothing" should then return that page's text.
            Assert.True(web.UpdateCustomErrors(new CustomErrorPDto { WebsiteName = _name, HttpError = "404", Type = "FILE", Contents = Path.Combine(Site().RootFolderPath, "missing.html") }).IsSuccess);
            Assert.Equal("custom missing page", Get(_name, "/nothing").Item2);

            var docs = Path.Combine(_dir, "docs");
            Directory.CreateDirectory(docs);
            File.WriteAllText(Path.Combine(docs, "a.txt"), "from the virtual directory");
            // Maps the URL prefix /docs/ to a folder outside the site root, as the request for
            // /docs/a.txt checks.
            Assert.True(web.CreateVirtualDirectory(new VirtualDirectoryPDto { WebsiteName = _name, VirtualDirectoryName = "docs", PhysicalPath = docs }).IsSuccess);
            Assert.Equal("from the virtual directory", Get(_name, "/docs/a.txt").Item2);

            // The test relies on CreateCsr writing <name>.csr and <name>.key into SiteFolderPath,
            // beside the .crt path built next.
            var csr = web.CreateCsr(new GenerateCsrPDto { WebsiteName = _name, SiteFolderPath = Path.Combine(_dir, "ssl"), CommonName = _name, Country = "US", State = "CA", City = "X", OrganizationName = "O", OrganizationUnit = "U" });
            Assert.StartsWith("-----BEGIN CERTIFICATE REQUEST-----", csr.FileContent);
            var cert = Path.Combine(_dir, "ssl", _name + ".crt");
            // Self-signs the CSR with its own key for two days, and waits so the .crt exists
            // before it is installed; the exit code is not checked.
            Process.Start("openssl", $"x509 -req -days 2 -in {Path.ChangeExtension(cert, ".csr")} -signkey {Path.ChangeExtension(cert, ".key")} -out {cert}").WaitForExit();
            Assert.True(web.InstallCertificate(new DedicatedSslPDto { WebsiteName = _name, IpAddress = "127.0.0.1", CertificatePath = cert }).IsSuccess);
            // The same Host header over HTTPS on port 443 must reach the site once the certificate
            // is installed.
            Assert.Contains(_name, Get(_name, "/", "https", 443).Item2);

            // A certificate nginx cannot load is refused and the site keeps answering.
            Assert.False(web.InstallCertificate(new DedicatedSslPDto { WebsiteName = _name, IpAddress = "127.0.0.1", CertificatePath = cert + ".none" }).IsSuccess);
            Assert.Equal(200, Get(_name).Item1);

            // Application pools are refused with "NotSupported" in this mode, and an unknown site
            // name gives "NotFound".
            Assert.Equal("NotSupported", web.CreateApplicationPool(new ApplicationPoolPDto { ApplicationPoolName = _name }).ErrorCode);
            Assert.Equal("NotFound", web.StartSite(new WebsitePDto { WebsiteName = "no-" + _name }).ErrorCode);
        }

        [Fact]
        public void FolderPermissionsAreTheFoldersAcl()
        {
            var web = _fx.Host.Open<IWebServerService>("WebServerService");
            Directory.CreateDirectory(_dir);
            // Grant with Inherit "true" is expected to produce two entries for the trustee, both
            // "ReadExe".
            Assert.True(web.SetPermissions(new FolderSecurityPDto { FolderPath = _dir, Operation = "Grant", Trustee = "nobody", Permissions = "ReadExe", Inherit = "true" }).IsSuccess);
            var permissions = web.GetAclPermissions(_dir).UserPermissions.Where(p => p.UserName == "nobody").ToList();
            Assert.Equal(new[] { "ReadExe", "ReadExe" }, permissions.Select(p => p.Permission));
            Assert.True(web.SetPermissions(new FolderSecurityPDto { FolderPath = _dir, Operation = "Revoke", Trustee = "nobody" }).IsSuccess);
            // After Revoke only the "This folder" entry for the trustee is checked to be gone.
            Assert.DoesNotContain(web.GetAclPermissions(_dir).UserPermissions, p => p.UserName == "nobody" && p.ApplyTo == "This folder");
            // A folder path that does not exist makes Grant fail.
            Assert.False(web.SetPermissions(new FolderSecurityPDto { FolderPath = _dir + "-none", Operation = "Grant", Trustee = "nobody", Permissions = "Read" }).IsSuccess);
        }
    }
}

namespace BRARENEX.Tests
{
    /// <summary>
    /// Starts a separate program host set to WebServerType 1 with applicationHost.config inside a
    /// unique temp folder; Dispose stops the host before deleting that folder.
    /// </summary>
    public class IisFixture : IDisposable
    {
        public string Config { get; } = Path.Combine(Path.GetTempPath(), "iis-" + Guid.NewGuid().ToString("N"), "applicationHost.config");
        public ProgramHost Host { get; }

        public IisFixture()
        {
            Host = ProgramHost.Start(new System.Collections.Generic.Dictionary<string, string> { { "WebServerType", "1" }, { "ApplicationHostConfig", Config } });
        }

        public void Dispose()
        {
            Host.Dispose();
            // Deletes the whole folder holding Config, including every site root the tests placed
            // beside it.
            Directory.Delete(Path.GetDirectoryName(Config), true);
        }
    }

    /// <summary>The web server job with WebServerType 1: IIS60 through the Microsoft.Web.Administration stand-in.</summary>
    public class IisWebServerTests : IClassFixture<IisFixture>
    {
        private readonly IisFixture _fx;
        private readonly IWebServerService _web;
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own site name while sharing
        /// the fixture's host and config file.
        /// </summary>
        private readonly string _name = Guid.NewGuid().ToString("N") + ".test";

        public IisWebServerTests(IisFixture fx)
        {
            _fx = fx;
            _web = fx.Host.Open<IWebServerService>("WebServerService");
        }

        /// <summary>
        /// The root sits beside the config file, so fixture disposal also removes it.
        /// </summary>
        private WebsitePDto Site() => new WebsitePDto { WebsiteName = _name, RootFolderPath = Path.Combine(Path.GetDirectoryName(_fx.Config), _name), IpAddress = "127.0.0.1", Port = 18080 };

        /// <summary>
        /// Reloads the file on every call so assertions see what the service last saved; it returns
        /// null once the site is gone.
        /// </summary>
        private System.Xml.Linq.XElement SiteElement() =>
            System.Xml.Linq.XDocument.Load(_fx.Config).Descendants("site").SingleOrDefault(s => (string)s.Attribute("name") == _name);

        private string[] Bindings() => SiteElement().Descendants("binding").Select(b => (string)b.Attribute("protocol") + " " + (string)b.Attribute("bindingInformation")).ToArray();

        [Fact]
        public void IisSiteIsHeldByTheConfiguration()
        {
            Assert.True(_web.CreateWebsite(Site()).IsSuccess);
            // A new site must have exactly one binding, with its name as the host part.
            Assert.Equal(new[] { "http 127.0.0.1:18080:" + _name }, Bindings());
            Assert.Equal(Site().RootFolderPath, (string)SiteElement().Element("application").Element("virtualDirectory").Attribute("physicalPath"));

            Assert.True(_web.AddHostHeader(new HostHeaderPDto { WebsiteName = _name, HostHeaderName = "www." + _name }).IsSuccess);
            Assert.Contains("http 127.0.0.1:18080:www." + _name, Bindings());

            Assert.True(_web.StopSite(Site()).IsSuccess);
            // Stopping is verified in the file's state attribute, while starting is verified
            // through GetSiteStatus.
            Assert.Equal("Stopped", (string)SiteElement().Attribute("state"));
            Assert.True(_web.StartSite(Site()).IsSuccess);
            Assert.Equal("Started", _web.GetSiteStatus(new WebsiteStatePDto { WebsiteName = _name }).State);

            Assert.True(_web.DeleteWebsite(Site()).IsSuccess);
            Assert.Null(SiteElement());
            Assert.False(_web.WebsiteExists(new WebsiteExistencePDto { WebsiteName = _name }).Exists);
        }

        [Fact]
        public void IisSiteRules()
        {
            Assert.True(_web.CreateWebsite(Site()).IsSuccess);
            Assert.Equal("Exists", _web.CreateWebsite(Site()).ErrorCode);

            Assert.True(_web.UpdateCustomErrors(new CustomErrorPDto { WebsiteName = _name, HttpError = "404", Type = "URL", Contents = "http://127.0.0.1/missing" }).IsSuccess);
            Assert.True(_web.UpdateCustomErrors(new CustomErrorPDto { WebsiteName = _name, HttpError = "500", Type = "FILE", Contents = "/errors/500.html" }).IsSuccess);
            // Type "Default" for 404 removes the earlier URL entry, leaving only the 500 FILE
            // entry, hence Single().
            Assert.True(_web.UpdateCustomErrors(new CustomErrorPDto { WebsiteName = _name, HttpError = "404", Type = "Default" }).IsSuccess);
            var error = _web.GetCustomErrors(new CustomErrorPDto { WebsiteName = _name }).CustomErrors.Single();
            Assert.Equal(new[] { "500", "FILE", "/errors/500.html" }, new[] { error.HttpError, error.Type, error.Contents });

            var docs = Path.Combine(Site().RootFolderPath, "docs");
            Assert.True(_web.CreateVirtualDirectory(new VirtualDirectoryPDto { WebsiteName = _name, VirtualDirectoryName = "docs", PhysicalPath = docs }).IsSuccess);
            Assert.Equal(docs, _web.GetVirtualDirectoryList(new VirtualDirectoryPDto { WebsiteName = _name }).VirtualDirectories.Single().PhysicalPath);
            // Creating a virtual directory with an existing name gives ErrorCode "Exists".
            Assert.Equal("Exists", _web.CreateVirtualDirectory(new VirtualDirectoryPDto { WebsiteName = _name, VirtualDirectoryName = "docs", PhysicalPath = docs }).ErrorCode);

            // The result is not checked here; the key and CSR go into the site root, where the
            // next lines expect them.
            _web.CreateCsr(new GenerateCsrPDto { WebsiteName = _name, SiteFolderPath = Site().RootFolderPath, CommonName = _name, Country = "US", State = "CA", City = "X", OrganizationName = "O", OrganizationUnit = "U" });
            var cert = Path.Combine(Site().RootFolderPath, _name + ".crt");
            Process.Start("openssl", $"x509 -req -days 2 -in {Path.ChangeExtension(cert, ".csr")} -signkey {Path.ChangeExtension(cert, ".key")} -out {cert}").WaitForExit();
            Assert.True(_web.InstallCertificate(new DedicatedSslPDto { WebsiteName = _name, IpAddress = "127.0.0.1", CertificatePath = cert }).IsSuccess);
            var https = SiteElement().Descendants("binding").Single(b => (string)b.Attribute("protocol") == "https");
            // The https binding must hold the certificate's hash as Base64 in certificateHash,
            // matching the bytes of GetCertHash for the file.
            Assert.Equal(new System.Security.Cryptography.X509Certificates.X509Certificate2(cert).GetCertHash(), Convert.FromBase64String((string)https.Attribute("certificateHash")));

            // No pool exists under the site's name, so process info reports "NotFound".
            Assert.Equal("NotFound", _web.GetApplicationPoolProcessInfo(_name).ErrorCode);
            Assert.Equal("NotFound", _web.StartSite(new WebsitePDto { WebsiteName = "no-" + _name }).ErrorCode);
        }
    }
}
