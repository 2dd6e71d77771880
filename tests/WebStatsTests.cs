/*
 * Drives the web statistics operations of WebServerService for the AWStats, Webalizer and
 * SmarterStats types, using a two-line access log written per test. Each test builds one
 * WebStatPDto whose folders all sit under a unique temp folder removed on Dispose. It creates the
 * stats site, updates it, checks the generated files and GetStatsSiteInfo, then deletes it. Report
 * file names are derived from the month of the shared timestamp When.
 */
using System;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>The web statistics job (012) through WebServerService of the running program, on a small access log.</summary>
    [Collection("program")]
    public class WebStatsTests : IDisposable
    {
        /// <summary>
        /// A single instant for every log line and expected file name; a When in March 2025 gives
        /// "awstats032025.site1.test.txt" and "usage_202503.html".
        /// </summary>
        private static readonly DateTime When = DateTime.UtcNow.AddHours(-1);
        private readonly IWebServerService web;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "webstats" + Guid.NewGuid().ToString("N"));

        public WebStatsTests(ProgramFixture fixture)
        {
            web = fixture.Host.Open<IWebServerService>("WebServerService");
        }

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        private string Log(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The invariant culture keeps the month abbreviation in English, for example "Mar",
            // whatever the machine's culture.
            var date = When.ToString("dd/MMM/yyyy:HH:mm:ss +0000", CultureInfo.InvariantCulture);
            File.WriteAllLines(path, new[]
            {
                "127.0.0.1 - - [" + date + "] \"GET /index.html HTTP/1.1\" 200 2326 \"-\" \"Mozilla/5.0 (X11; Linux x86_64) Firefox/115.0\"",
                "127.0.0.2 - - [" + date + "] \"GET /about.html HTTP/1.1\" 200 1200 \"-\" \"Mozilla/5.0 (X11; Linux x86_64) Firefox/115.0\""
            });
            return path;
        }

        /// <summary>
        /// All types share one DTO shape, with only the type and log path varying; SmarterStats
        /// passes a null log and the test writes its log under SiteDirectory/log instead.
        /// </summary>
        private WebStatPDto Site(string type, string log)
        {
            return new WebStatPDto
            {
                StatsServerType = type, WebsiteName = "site1.test", WebsitePath = Path.Combine(dir, "awstats"), LogPath = log,
                PerlPath = "perl", SourceAwstatsPath = "/usr/lib/cgi-bin/awstats.pl",
                InstanceSiteRemoteId = 7, RemoteId = 9, SiteDomainName = "site1.test", DomainName = "site1.test",
                DomainDirectory = Path.Combine(dir, "domain"), SiteDirectory = Path.Combine(dir, "site")
            };
        }

        [Fact]
        public void AwStatsProducesAndRemovesStatistics()
        {
            var site = Site("AWStats", Log(Path.Combine(dir, "access.log")));
            Assert.True(web.CreateStatsSite(site).IsSuccess);
            Assert.True(web.UpdateSiteStats(site).IsSuccess);
            var data = Path.Combine(site.WebsitePath, "awstats" + When.ToString("MMyyyy") + ".site1.test.txt");
            Assert.Contains("about.html", File.ReadAllText(data));
            Assert.Contains("site1.test", File.ReadAllText(Path.Combine(site.WebsitePath, "awstats.site1.test.html")));
            var info = web.GetStatsSiteInfo(site);
            // StatsSiteId is expected to echo RemoteId 9 as a long, not InstanceSiteRemoteId.
            Assert.Equal(new object[] { site.LogPath, 9L }, new object[] { info.LogPath, info.StatsSiteId });
            Assert.True(web.DeleteStatsSite(site).IsSuccess);
            // Deletion empties the awstats folder but leaves the folder in place.
            Assert.Empty(Directory.GetFiles(site.WebsitePath));
            Assert.Contains("does not exist", web.GetStatsSiteInfo(site).ErrorDesc);
        }

        [Fact]
        public void WebalizerProducesAndRemovesStatistics()
        {
            var site = Site("Webalizer", Log(Path.Combine(dir, "access.log")));
            var created = web.CreateStatsSite(site);
            Assert.True(created.IsSuccess, created.ErrorDetails);
            var conf = Path.Combine(site.SiteDirectory, "webalizer-site1.test.conf");
            // ReturnedObject must mention the Webalizer config path written under SiteDirectory.
            Assert.Contains(conf, created.ReturnedObject);
            Assert.True(web.UpdateSiteStats(site).IsSuccess);
            var reports = Path.Combine(site.DomainDirectory, "statConfs", "site1.test");
            Assert.Contains("about.html", File.ReadAllText(Path.Combine(reports, "usage_" + When.ToString("yyyyMM") + ".html")));
            Assert.Equal(conf, web.GetStatsSiteInfo(site).StatConfigFilePath);
            Assert.True(web.DeleteStatsSite(site).IsSuccess);
            // Deletion removes the whole report folder.
            Assert.False(Directory.Exists(reports));
        }

        [Fact]
        public void SmarterStatsProducesStatistics()
        {
            var site = Site("SmarterStats", null);
            Log(Path.Combine(site.SiteDirectory, "log", "access.log"));
            Assert.True(web.CreateStatsSite(site).IsSuccess);
            var report = Path.Combine(site.SiteDirectory, "smarterstats_site1.test.html");
            // The report already exists after creation, without UpdateSiteStats, and counts both
            // log lines.
            Assert.Contains("Requests: 2", File.ReadAllText(report));
            // Appends a shorter line with no referrer or agent fields; the count is still expected
            // to rise to 3.
            File.AppendAllText(Path.Combine(site.SiteDirectory, "log", "access.log"), "127.0.0.3 - - [01/Jan/2025:00:00:00 +0000] \"GET /x HTTP/1.1\" 404 10\n");
            web.UpdateSiteStats(site);
            Assert.Contains("Requests: 3", File.ReadAllText(report));
            Assert.EndsWith("smarterstats-site1.test.xml", web.GetStatsSiteInfo(site).StatConfigFilePath);
            Assert.True(web.DeleteStatsSite(site).IsSuccess);
        }

        [Fact]
        public void ReportsMissingLogsAndUnknownType()
        {
            var missing = Path.Combine(dir, "missing.log");
            var awstats = Site("AWStats", missing);
            // AWStats creation succeeds despite the missing log, which only surfaces on update.
            Assert.True(web.CreateStatsSite(awstats).IsSuccess);
            Assert.Contains("Couldn't open server log file", web.UpdateSiteStats(awstats).ErrorDesc);

            var webalizer = Site("Webalizer", missing);
            var created = web.CreateStatsSite(webalizer);
            // Webalizer reads the log while creating, so it fails with exactly this description
            // and details pair.
            Assert.Equal(new[] { "Site creation failed.", "Error: Can't open log file " + missing }, new[] { created.ErrorDesc, created.ErrorDetails });
            Assert.Contains("no more process started", web.UpdateSiteStats(webalizer).ErrorDetails);

            var smarter = Site("SmarterStats", null);
            // Creation fails because no log was written under SiteDirectory/log for this site.
            Assert.False(web.CreateStatsSite(smarter).IsSuccess);
            // An unknown type is not an error result but a SOAP fault whose message names the
            // type.
            Assert.Contains("Unknown statistics type 'Analog'", Assert.ThrowsAny<FaultException>(() => web.CreateStatsSite(Site("Analog", missing))).Message);
        }
    }
}
