/*
 * Declares the WCF service contract for managing a web server. It covers websites and their host
 * headers, custom errors, virtual directories, application pools, anonymous site users, folder
 * permissions, scripting runtimes and filters, statistics sites, SSL certificates, domain
 * controller lookups and backups. Operations exchange serializable DTOs: changes mostly report
 * through StatusPDto, while queries return a dedicated DTO. Several operations take the same DTO
 * type as both input and output, using the input as the query and the output as the answer. The
 * region holds most operations, and those after it cover existence checks, whole-site creation,
 * certificates and backup.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Common.Provisioning.Dtos.WebServer;
using System.ServiceModel;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// Every member carries OperationContract, so every one is exposed to clients, and each name is
    /// unique as WCF requires.
    /// </summary>
    [ServiceContract]
    public interface IWebServerService
    {
        #region ListsPDto

        /// <summary>
        /// GetAclPermissions, ListSystemUsers and GetApplicationPoolProcessInfo take a bare string
        /// rather than a DTO, so their request message carries only that one value.
        /// </summary>
        [OperationContract]
        UserPermissionsPDto GetAclPermissions(string folderPath);

        [OperationContract]
        SystemUsersPDto ListSystemUsers(string dcName);

        [OperationContract]
        WebsiteListPDto GetAllWebsites(WebsitePDto website);

        [OperationContract]
        ServerIpsPDto GetServerIpList(ServerIpPDto serverIp);

        /// <summary>
        /// GetServerWebsites, GetDomainControllers and GetFrameworkVersions take no arguments, so
        /// their requests carry no data and the result depends only on the server side.
        /// </summary>
        [OperationContract]
        ServerWebsitesPDto GetServerWebsites();

        [OperationContract]
        DomainControllersPDto GetDomainControllers();

        [OperationContract]
        StatusPDto CreateWebsite(WebsitePDto websitePDto);

        [OperationContract]
        StatusPDto RestoreDefault(WebsitePDto websitePDto);

        [OperationContract]
        AnonymousUserPDto CreateSiteAnonymousUser(AnonymousUserPDto anonymousUserPDto);

        [OperationContract]
        StatusPDto ChangeUserPassword(AnonymousUserPDto anonymousUserPDto);

        [OperationContract]
        StatusPDto CreateVirtualDirectory(VirtualDirectoryPDto virtualDirectory);

        [OperationContract]
        StatusPDto AddHostHeader(HostHeaderPDto hostHeaderPDto);

        [OperationContract]
        StatusPDto RemoveHostHeader(HostHeaderPDto hostHeaderPDto);

        [OperationContract]
        HostHeadersPDto GetHostHeaders(HostHeaderPDto hostHeaderPDto);

        [OperationContract]
        StatusPDto SetSiteInfo(WebsitePDto websitePDto);

        [OperationContract]
        WebsitePDto GetSiteInfo(WebsitePDto websitePDto);

        [OperationContract]
        CustomErrorsPDto GetCustomErrors(CustomErrorPDto customErrorPDto);

        [OperationContract]
        StatusPDto UpdateCustomErrors(CustomErrorPDto customErrorPDto);

        [OperationContract]
        FrameworkVersionsPDto GetFrameworkVersions();
        /// <summary>
        /// StartSite, StopSite and RecycleApplicationPool take a WebsitePDto. GetSiteStatus takes
        /// and returns WebsiteStatePDto, so state is queried in the same shape in which it is
        /// reported.
        /// </summary>
        [OperationContract]
        StatusPDto StartSite(WebsitePDto websitePDto);

        [OperationContract]
        StatusPDto StopSite(WebsitePDto websitePDto);

        [OperationContract]
        WebsiteStatePDto GetSiteStatus(WebsiteStatePDto websiteStatePDto);

        [OperationContract]
        StatusPDto RecycleApplicationPool(WebsitePDto websitePDto);

        [OperationContract]
        StatusPDto DeleteVirtualDirectory(VirtualDirectoryPDto virtualDirectory);

        /// <summary>
        /// VirtualDirectoryExists returns a whole VirtualDirectoryPDto rather than a bool, so the
        /// answer lies in that DTO's fields. WebsiteExists and CheckAnonymousUserExistence follow
        /// the same pattern with their own existence DTOs.
        /// </summary>
        [OperationContract]
        VirtualDirectoryPDto VirtualDirectoryExists(VirtualDirectoryPDto virtualDirectory);

        [OperationContract]
        VirtualDirectoryPDto GetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory);

        [OperationContract]
        StatusPDto SetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory);

        [OperationContract]
        VirtualDirectoriesPDto GetVirtualDirectoryList(VirtualDirectoryPDto virtualDirectory);

        /// <summary>
        /// GetApplicationPoolList uses the ApplicationPoolWithVDPDto types. These differ from
        /// ApplicationPoolPDto, which the single-pool get, set, create and delete calls use.
        /// </summary>
        [OperationContract]
        ApplicationPoolsWithVDPDto GetApplicationPoolList(ApplicationPoolWithVDPDto appPoolPDto);

        [OperationContract]
        StatusPDto SetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto);

        [OperationContract]
        ApplicationPoolPDto GetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto);

        [OperationContract]
        ApplicationPoolProcessInfoPDto GetApplicationPoolProcessInfo(string appPoolName);

        /// <summary>
        /// All scripting operations take ScriptingPDto, and install and uninstall return
        /// StatusPDto. IsColdFusionInstalled and IsPerlInstalled return ScriptingStatusPDto, and
        /// GetInstalledDotnetVersion returns DotNetInstalledVersionsPDto. PHP has install and
        /// uninstall here but no query operation.
        /// </summary>
        [OperationContract]
        StatusPDto DotNetInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto DotNetUnInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        DotNetInstalledVersionsPDto GetInstalledDotnetVersion(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto PhpInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto PhpUnInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto ColdFusionInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto ColdFusionUnInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        ScriptingStatusPDto IsColdFusionInstalled(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto PerlInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto PerlUnInstall(ScriptingPDto scriptingPDto);

        [OperationContract]
        ScriptingStatusPDto IsPerlInstalled(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto AddIsaApiFilter(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto RemoveIsaApiFilter(ScriptingPDto scriptingPDto);

        [OperationContract]
        StatusPDto CreateApplicationPool(ApplicationPoolPDto appPoolPDto);

        [OperationContract]
        StatusPDto DeleteApplicationPool(ApplicationPoolPDto appPoolPDto);

        [OperationContract]
        StatusPDto DeleteWebsite(WebsitePDto websitePDto);

        [OperationContract]
        StatusPDto DeleteAnonymousUser(AnonymousUserPDto anonymousUserPDto);

        [OperationContract]
        StatusPDto SetPermissions(FolderSecurityPDto folderSecurity);

        /// <summary>
        /// The statistics-site operations all take WebStatPDto. Only GetStatsSiteInfo returns data,
        /// as a StatSiteInfoPDto, and the rest report a StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CreateStatsSite(WebStatPDto statsPDto);

        [OperationContract]
        StatusPDto UpdateSiteStats(WebStatPDto statsPDto);

        [OperationContract]
        StatusPDto DeleteStatsSite(WebStatPDto statsPDto);

        [OperationContract]
        StatSiteInfoPDto GetStatsSiteInfo(WebStatPDto statsPDto);

        /// <summary>
        /// Takes and returns the same BandwidthFolerManagerPDto type, so the result comes back in
        /// the shape that was sent.
        /// </summary>
        [OperationContract]
        BandwidthFolerManagerPDto ParseForUsedBandwidthEx(BandwidthFolerManagerPDto folderManager);

        #endregion

        [OperationContract]
        WebsiteExistencePDto WebsiteExists(WebsiteExistencePDto inputPDto);

        [OperationContract]
        AnonymousUserExistencePDto CheckAnonymousUserExistence(AnonymousUserExistencePDto inputPDto);

        /// <summary>
        /// CreateCompleteWebsite is the only operation here taking two DTOs, which WCF wraps into
        /// one request message. It returns WebsiteCreationStatusPDto instead of the plain
        /// StatusPDto.
        /// </summary>
        [OperationContract]
        WebsiteCreationStatusPDto CreateCompleteWebsite(WebsitePDto website, WebsiteCreationInputPDto input);

        /// <summary>
        /// InstallCertificate and UnInstallCertificate take DedicatedSslPDto, while CreateCsr takes
        /// and returns GenerateCsrPDto.
        /// </summary>
        [OperationContract]
        StatusPDto InstallCertificate(DedicatedSslPDto dedicatedSsl);

        [OperationContract]
        GenerateCsrPDto CreateCsr(GenerateCsrPDto sslHelper);

        [OperationContract]
        StatusPDto UnInstallCertificate(DedicatedSslPDto sslHelper);

        /// <summary>
        /// RbxBackupWebServer reports through RbxErrorsPDto rather than StatusPDto.
        /// </summary>
        [OperationContract]
        RbxErrorsPDto RbxBackupWebServer(RbxWebsitesPDto input);

        [OperationContract]
        StatusPDto CreateCandIWebsite(CandISitePDto input);
    }
}
