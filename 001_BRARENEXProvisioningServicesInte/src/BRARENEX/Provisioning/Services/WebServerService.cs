/*
 * Exposes web server administration (sites, virtual directories, application pools, host headers,
 * SSL, scripting runtimes, permissions, bandwidth and backups) by passing each request to a worker
 * and returning its result. Almost every method goes through the Server property, which builds the
 * worker from configuration on each access. The four stats methods instead pick a worker from the
 * StatsServerType in their input. GetAllWebsites is the one method that reshapes a result. Nothing
 * is cached and no exception is caught, so configuration and worker errors reach the caller.
 */
using System;
using System.Configuration;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Common.Provisioning.Dtos.WebServer;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.WebServer;
using BRARENEX.Worker.WebServer.Stats;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Hands each operation to the worker WebServerFactory makes for the web server this machine runs:
    /// appSetting WebServerType, 1 IIS (IIS60), 2 nginx (NginxServer).
    /// </summary>
    public class WebServerService : IWebServerService
    {
        /// <summary>The web server worker of this machine (also read by ServerInfoService).</summary>
        internal static WebServerBase Server
        {
            // The setting is read and the factory is called on every access, so each operation
            // gets the worker for whatever ConfigurationManager returns at that moment.
            // Convert.ToInt16 turns an absent setting (null) into 0. It throws FormatException for
            // non-numeric text and OverflowException for values outside -32768..32767.
            get { return WebServerFactory.Create(Convert.ToInt16(ConfigurationManager.AppSettings["WebServerType"])); }
        }

        /// <summary>
        /// The folder ACL and system user lookups take plain strings rather than DTOs, and those
        /// strings are passed to the configured worker as given.
        /// </summary>
        public UserPermissionsPDto GetAclPermissions(string folderPath)
        {
            return Server.GetAclPermissions(folderPath);
        }

        public SystemUsersPDto ListSystemUsers(string dcName)
        {
            return Server.ListSystemUsers(dcName);
        }

        /// <summary>
        /// Builds a plain name list from the full site listing: each ServerWebsitesList entry
        /// contributes its WebsiteName, in the order the worker returns them. An empty listing
        /// gives an empty list. A null ServerWebsitesList makes Select throw ArgumentNullException.
        /// </summary>
        public WebsiteListPDto GetAllWebsites(WebsitePDto website)
        {
            return new WebsiteListPDto { Websites = Server.GetServerWebsites().ServerWebsitesList.Select(site => site.WebsiteName).ToList() };
        }

        public ServerIpsPDto GetServerIpList(ServerIpPDto serverIp)
        {
            return Server.GetServerIpList(serverIp);
        }

        /// <summary>
        /// Returns the worker's full listing, which is the same data GetAllWebsites reduces to
        /// names.
        /// </summary>
        public ServerWebsitesPDto GetServerWebsites()
        {
            return Server.GetServerWebsites();
        }

        public DomainControllersPDto GetDomainControllers()
        {
            return Server.GetDomainControllers();
        }

        /// <summary>
        /// This is single-call site creation. CreateCompleteWebsite further down is a separate call
        /// that takes a creation input alongside the site DTO.
        /// </summary>
        public StatusPDto CreateWebsite(WebsitePDto websitePDto)
        {
            return Server.CreateWebsite(websitePDto);
        }

        public StatusPDto RestoreDefault(WebsitePDto websitePDto)
        {
            return Server.RestoreDefault(websitePDto);
        }

        /// <summary>
        /// Returns an AnonymousUserPDto from the worker rather than a status, so the caller gets
        /// the worker's user data back.
        /// </summary>
        public AnonymousUserPDto CreateSiteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            return Server.CreateSiteAnonymousUser(anonymousUserPDto);
        }

        public StatusPDto ChangeUserPassword(AnonymousUserPDto anonymousUserPDto)
        {
            return Server.ChangeUserPassword(anonymousUserPDto);
        }

        public StatusPDto CreateVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            return Server.CreateVirtualDirectory(virtualDirectory);
        }

        /// <summary>
        /// Adding, removing and listing host headers all use HostHeaderPDto. Each is a separate
        /// worker call, with no check here that the site exists.
        /// </summary>
        public StatusPDto AddHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            return Server.AddHostHeader(hostHeaderPDto);
        }

        public StatusPDto RemoveHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            return Server.RemoveHostHeader(hostHeaderPDto);
        }

        public HostHeadersPDto GetHostHeaders(HostHeaderPDto hostHeaderPDto)
        {
            return Server.GetHostHeaders(hostHeaderPDto);
        }

        public StatusPDto SetSiteInfo(WebsitePDto websitePDto)
        {
            return Server.SetSiteInfo(websitePDto);
        }

        public WebsitePDto GetSiteInfo(WebsitePDto websitePDto)
        {
            return Server.GetSiteInfo(websitePDto);
        }

        public CustomErrorsPDto GetCustomErrors(CustomErrorPDto customErrorPDto)
        {
            return Server.GetCustomErrors(customErrorPDto);
        }

        public StatusPDto UpdateCustomErrors(CustomErrorPDto customErrorPDto)
        {
            return Server.UpdateCustomErrors(customErrorPDto);
        }

        public FrameworkVersionsPDto GetFrameworkVersions()
        {
            return Server.GetFrameworkVersions();
        }

        /// <summary>
        /// Start and stop return only a status. GetSiteStatus is the call that reports the site's
        /// state, in a WebsiteStatePDto.
        /// </summary>
        public StatusPDto StartSite(WebsitePDto websitePDto)
        {
            return Server.StartSite(websitePDto);
        }

        public StatusPDto StopSite(WebsitePDto websitePDto)
        {
            return Server.StopSite(websitePDto);
        }

        public WebsiteStatePDto GetSiteStatus(WebsiteStatePDto websiteStatePDto)
        {
            return Server.GetSiteStatus(websiteStatePDto);
        }

        public StatusPDto RecycleApplicationPool(WebsitePDto websitePDto)
        {
            return Server.RecycleApplicationPool(websitePDto);
        }

        /// <summary>
        /// All the virtual directory calls take VirtualDirectoryPDto. Existence and info come back
        /// as a VirtualDirectoryPDto and the listing as VirtualDirectoriesPDto.
        /// </summary>
        public StatusPDto DeleteVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            return Server.DeleteVirtualDirectory(virtualDirectory);
        }

        public VirtualDirectoryPDto VirtualDirectoryExists(VirtualDirectoryPDto virtualDirectory)
        {
            return Server.VirtualDirectoryExists(virtualDirectory);
        }

        public VirtualDirectoryPDto GetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
            return Server.GetVirtualDirectoryInfo(virtualDirectory);
        }

        public StatusPDto SetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
            return Server.SetVirtualDirectoryInfo(virtualDirectory);
        }

        public VirtualDirectoriesPDto GetVirtualDirectoryList(VirtualDirectoryPDto virtualDirectory)
        {
            return Server.GetVirtualDirectoryList(virtualDirectory);
        }

        /// <summary>
        /// Listing uses the pool-with-virtual-directory DTOs, while getting, setting, creating or
        /// deleting a single pool uses ApplicationPoolPDto.
        /// </summary>
        public ApplicationPoolsWithVDPDto GetApplicationPoolList(ApplicationPoolWithVDPDto appPoolPDto)
        {
            return Server.GetApplicationPoolList(appPoolPDto);
        }

        public StatusPDto SetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto)
        {
            return Server.SetApplicationPoolInfo(appPoolPDto);
        }

        public ApplicationPoolPDto GetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto)
        {
            return Server.GetApplicationPoolInfo(appPoolPDto);
        }

        /// <summary>
        /// Process info is looked up by the pool name string alone.
        /// </summary>
        public ApplicationPoolProcessInfoPDto GetApplicationPoolProcessInfo(string appPoolName)
        {
            return Server.GetApplicationPoolProcessInfo(appPoolName);
        }

        /// <summary>
        /// The runtime install, uninstall and presence calls all take ScriptingPDto. The
        /// Is...Installed calls return ScriptingStatusPDto, the .NET version query returns
        /// DotNetInstalledVersionsPDto, and the installs return a plain status.
        /// </summary>
        public StatusPDto DotNetInstall(ScriptingPDto scriptingPDto)
        {
            return Server.DotNetInstall(scriptingPDto);
        }

        public StatusPDto DotNetUnInstall(ScriptingPDto scriptingPDto)
        {
            return Server.DotNetUnInstall(scriptingPDto);
        }

        public DotNetInstalledVersionsPDto GetInstalledDotnetVersion(ScriptingPDto scriptingPDto)
        {
            return Server.GetInstalledDotnetVersion(scriptingPDto);
        }

        public StatusPDto PhpInstall(ScriptingPDto scriptingPDto)
        {
            return Server.PhpInstall(scriptingPDto);
        }

        public StatusPDto PhpUnInstall(ScriptingPDto scriptingPDto)
        {
            return Server.PhpUnInstall(scriptingPDto);
        }

        public StatusPDto ColdFusionInstall(ScriptingPDto scriptingPDto)
        {
            return Server.ColdFusionInstall(scriptingPDto);
        }

        public StatusPDto ColdFusionUnInstall(ScriptingPDto scriptingPDto)
        {
            return Server.ColdFusionUnInstall(scriptingPDto);
        }

        public ScriptingStatusPDto IsColdFusionInstalled(ScriptingPDto scriptingPDto)
        {
            return Server.IsColdFusionInstalled(scriptingPDto);
        }

        public StatusPDto PerlInstall(ScriptingPDto scriptingPDto)
        {
            return Server.PerlInstall(scriptingPDto);
        }

        public StatusPDto PerlUnInstall(ScriptingPDto scriptingPDto)
        {
            return Server.PerlUnInstall(scriptingPDto);
        }

        public ScriptingStatusPDto IsPerlInstalled(ScriptingPDto scriptingPDto)
        {
            return Server.IsPerlInstalled(scriptingPDto);
        }

        public StatusPDto AddIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            return Server.AddIsaApiFilter(scriptingPDto);
        }

        public StatusPDto RemoveIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            return Server.RemoveIsaApiFilter(scriptingPDto);
        }

        public StatusPDto CreateApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            return Server.CreateApplicationPool(appPoolPDto);
        }

        public StatusPDto DeleteApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            return Server.DeleteApplicationPool(appPoolPDto);
        }

        public StatusPDto DeleteWebsite(WebsitePDto websitePDto)
        {
            return Server.DeleteWebsite(websitePDto);
        }

        public StatusPDto DeleteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            return Server.DeleteAnonymousUser(anonymousUserPDto);
        }

        public StatusPDto SetPermissions(FolderSecurityPDto folderSecurity)
        {
            return Server.SetPermissions(folderSecurity);
        }

        /// <summary>
        /// Statistics sites do not use the configured web server worker. The StatsServerType inside
        /// the input chooses the worker, so the stats type and the web server type are set
        /// independently. A null input throws NullReferenceException before the factory is called.
        /// </summary>
        public StatusPDto CreateStatsSite(WebStatPDto statsPDto)
        {
            return WebStatsFactory.Create(statsPDto.StatsServerType).CreateStatsSite(statsPDto);
        }

        public StatusPDto UpdateSiteStats(WebStatPDto statsPDto)
        {
            return WebStatsFactory.Create(statsPDto.StatsServerType).UpdateSiteStats(statsPDto);
        }

        public StatusPDto DeleteStatsSite(WebStatPDto statsPDto)
        {
            return WebStatsFactory.Create(statsPDto.StatsServerType).DeleteStatsSite(statsPDto);
        }

        public StatSiteInfoPDto GetStatsSiteInfo(WebStatPDto statsPDto)
        {
            return WebStatsFactory.Create(statsPDto.StatsServerType).GetStatsSiteInfo(statsPDto);
        }

        /// <summary>
        /// Returns a BandwidthFolerManagerPDto from the worker, the same type this method takes in.
        /// </summary>
        public BandwidthFolerManagerPDto ParseForUsedBandwidthEx(BandwidthFolerManagerPDto folderManager)
        {
            return Server.ParseForUsedBandwidthEx(folderManager);
        }

        /// <summary>
        /// The existence checks return their own input DTO type, so the answer comes back in the
        /// same shape as the request.
        /// </summary>
        public WebsiteExistencePDto WebsiteExists(WebsiteExistencePDto inputPDto)
        {
            return Server.WebsiteExists(inputPDto);
        }

        public AnonymousUserExistencePDto CheckAnonymousUserExistence(AnonymousUserExistencePDto inputPDto)
        {
            return Server.CheckAnonymousUserExistence(inputPDto);
        }

        /// <summary>
        /// Takes the site and a separate creation input and returns a WebsiteCreationStatusPDto.
        /// This class adds no ordering or rollback around the call.
        /// </summary>
        public WebsiteCreationStatusPDto CreateCompleteWebsite(WebsitePDto website, WebsiteCreationInputPDto input)
        {
            return Server.CreateCompleteWebsite(website, input);
        }

        /// <summary>
        /// Certificate install and removal take DedicatedSslPDto. CSR generation returns the
        /// GenerateCsrPDto that the worker gives back.
        /// </summary>
        public StatusPDto InstallCertificate(DedicatedSslPDto dedicatedSsl)
        {
            return Server.InstallCertificate(dedicatedSsl);
        }

        public GenerateCsrPDto CreateCsr(GenerateCsrPDto sslHelper)
        {
            return Server.CreateCsr(sslHelper);
        }

        public StatusPDto UnInstallCertificate(DedicatedSslPDto sslHelper)
        {
            return Server.UnInstallCertificate(sslHelper);
        }

        /// <summary>
        /// Backup errors come back as an RbxErrorsPDto rather than a single status.
        /// </summary>
        public RbxErrorsPDto RbxBackupWebServer(RbxWebsitesPDto input)
        {
            return Server.RbxBackupWebServer(input);
        }

        public StatusPDto CreateCandIWebsite(CandISitePDto input)
        {
            return Server.CreateCandIWebsite(input);
        }
    }
}
