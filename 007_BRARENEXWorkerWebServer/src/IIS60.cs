using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;

using BRARENEX.Worker.IO;
using BRARENEX.Worker.Shared;


namespace BRARENEX.Worker.WebServer
{
    /// <summary>
    /// Every override in this class returns null without reading its arguments and without touching
    /// the server, the file system or the directory. Callers get null, not an empty DTO or a failed
    /// status, so any code that dereferences the result must check for null first.
    /// </summary>
    public class IIS60 : WebServerBase
    {
        /// <summary>
        /// Adds no state of its own, so an instance can be created and shared without any setup
        /// beyond the base constructor.
        /// </summary>
        public IIS60()
            : base() { }
        /// <summary>
        /// Returns null rather than a creation status, so no site, pool, user or folder is ever
        /// created and a caller cannot tell success from failure by the result.
        /// </summary>
        public override WebsiteCreationStatusPDto CreateCompleteWebsite(WebsitePDto website, WebsiteCreationInputPDto input)
        {
            return null;
        }

        public override StatusPDto CreateCandIWebsite(CandISitePDto input)
        {
           
            return null;
        }

        /// <summary>
        /// Returns null instead of an existence answer; a caller that treats a missing answer as
        /// "does not exist" may go on to create the site again.
        /// </summary>
        public override WebsiteExistencePDto WebsiteExists(WebsiteExistencePDto inputPDto)
        {
            return null;
        }

        public override StatusPDto RestoreDefault(WebsitePDto website)
        {
            return null;
        }

        /// <summary>
        /// The folder path is never read, so even a null, empty or nonexistent path gives the same
        /// null result.
        /// </summary>
        public override UserPermissionsPDto GetAclPermissions(string folderPath)
        {
          return null;
        }

        public override SystemUsersPDto ListSystemUsers(string dcName)
        {
            return null;
        }

        /// <summary>
        /// The isCaIApp flag has no effect here, since nothing is created whichever value is
        /// passed.
        /// </summary>
        public override StatusPDto CreateWebsite(WebsitePDto websitePDto, bool isCaIApp = false)
        {
           return null;
        }

        /// <summary>
        /// Deletes nothing; a caller that cleans up records only after a non-null status keeps
        /// them, because this always returns null.
        /// </summary>
        public override StatusPDto DeleteWebsite(WebsitePDto websitePDto)
        {
            return null;
        }

        // AbUsers Management

        public override AnonymousUserExistencePDto CheckAnonymousUserExistence(AnonymousUserExistencePDto inputPDto)
        {
            return null;
        }

        public override AnonymousUserPDto CreateSiteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            return null;
        }

        /// <summary>
        /// The password is never applied, so the account and the stored password cannot drift apart
        /// through this call.
        /// </summary>
        public override StatusPDto ChangeUserPassword(AnonymousUserPDto anonymousUserPDto)
        {
           return null;
        }

        public override StatusPDto DeleteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            return null;
        }

        public override StatusPDto AddHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            return null;
        }

        public override StatusPDto RemoveHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            return null;
        }

        public override HostHeadersPDto GetHostHeaders(HostHeaderPDto hostHeaderPDto)
        {
           return null;
        }

        public override StatusPDto SetSiteInfo(WebsitePDto websitePDto)
        {
            return null;
        }

        public override WebsitePDto GetSiteInfo(WebsitePDto websitePDto)
        {
           return null;
        }
              
        public override CustomErrorsPDto GetCustomErrors(CustomErrorPDto customErrorPDto)
        {  
            return null;
        }

        public override StatusPDto UpdateCustomErrors(CustomErrorPDto customErrorPDto)
        {
            return null;
        }

        /// <summary>
        /// Returns null instead of an empty list, so a caller that enumerates the versions must
        /// guard against null.
        /// </summary>
        public override FrameworkVersionsPDto GetFrameworkVersions()
        {
            return null;
        }

        public override StatusPDto StartSite(WebsitePDto websitePDto)
        {
          return null;
        }

        public override StatusPDto StopSite(WebsitePDto websitePDto)
        {
          return null;
        }


        /// <summary>
        /// No state is read from the server, so a caller cannot tell a running site from a stopped
        /// one.
        /// </summary>
        public override WebsiteStatePDto GetSiteStatus(WebsiteStatePDto websiteStatePDto)
        {
           return null;
        }

        // Application Pool Management
        public override StatusPDto RecycleApplicationPool(WebsitePDto websitePDto)
        {
            return null;
        }

        public override StatusPDto CreateApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            return null;
        }

        public override StatusPDto DeleteApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            return null;
        }

        // VirtualDirectory Management

        public override StatusPDto CreateVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            return null;
        }

        public override StatusPDto DeleteVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            return null;
        }

        public override VirtualDirectoryPDto VirtualDirectoryExists(VirtualDirectoryPDto virtualDirectory)
        {
           return null;
        }
             
        public override VirtualDirectoryPDto GetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
           return null;
        }

        public override StatusPDto SetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
          return null;
        }

        public override VirtualDirectoriesPDto GetVirtualDirectoryList(VirtualDirectoryPDto virtualDirectory)
        {
          return null;
        }

        public override ApplicationPoolsWithVDPDto GetApplicationPoolList(ApplicationPoolWithVDPDto appPooldto)
        {
            return null;
        }

        public override ApplicationPoolProcessInfoPDto GetApplicationPoolProcessInfo(string appPoolName)
        {
          return null;
        }

        public override StatusPDto SetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto)
        {
            return null;
        }

        public override ApplicationPoolPDto GetApplicationPoolInfo(ApplicationPoolPDto inputPDto)
        {
            return null;
        }

        #region Dotnet IIS Handler

        /// <summary>
        /// The isCaIApp flag is ignored here just as it is in CreateWebsite.
        /// </summary>
        public override StatusPDto DotNetInstall(ScriptingPDto scriptingPDto, bool isCaIApp = false)
        {
           return null;
        }

        public override StatusPDto DotNetUnInstall(ScriptingPDto scriptingPDto)
        {
          return null;
        }


        public override DotNetInstalledVersionsPDto GetInstalledDotnetVersion(ScriptingPDto scriptingPDto)
        {
            return null;
        }

        #endregion

        #region Php IIS Handler

        public override StatusPDto PhpInstall(ScriptingPDto scriptingPDto)
        {
           return null;
        }

        public override StatusPDto PhpUnInstall(ScriptingPDto scriptingPDto)
        {
           return null;
        }

        #endregion

        #region Cold Fusion

        public override StatusPDto ColdFusionInstall(ScriptingPDto scriptingPDto)
        {
            return null;
        }

        

        public override StatusPDto ColdFusionUnInstall(ScriptingPDto scriptingPDto)
        {
            return null;
        }

        public override ScriptingStatusPDto IsColdFusionInstalled(ScriptingPDto scriptingPDto)
        {
            return null;
        }
        #endregion

        #region Perl

        public override StatusPDto PerlInstall(ScriptingPDto scriptingPDto)
        {
            return null;
        }



        public override StatusPDto PerlUnInstall(ScriptingPDto scriptingPDto)
        {
            return null;
        }

        public override ScriptingStatusPDto IsPerlInstalled(ScriptingPDto scriptingPDto)
        {
            return null;
        }
        #endregion

        #region [Isapi Filters]

        public override StatusPDto AddIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            return null;
        }


        public override StatusPDto RemoveIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// No ACL is changed, whatever the folder and rights in the request.
        /// </summary>
        public override StatusPDto SetPermissions(FolderSecurityPDto folderSecurity)
        {
            return null;
        }
             
        /// <summary>
        /// Returns null instead of handing back the input object, so no bandwidth figures are
        /// filled in.
        /// </summary>
        public override BandwidthFolerManagerPDto ParseForUsedBandwidthEx(BandwidthFolerManagerPDto folderManager)
        {
           
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty error list; a caller that treats null as "no errors"
        /// will report a backup that never ran as having succeeded.
        /// </summary>
        public override BRARENEX.Common.Provisioning.Dtos.Rbx.RbxErrorsPDto RbxBackupWebServer(BRARENEX.Common.Provisioning.Dtos.Rbx.RbxWebsitesPDto input)
        {
            return null;
        }

        /// <summary>
        /// Returns a null string rather than an empty one, so a caller that concatenates or splits
        /// the listing must check for null.
        /// </summary>
        public override string GetWebsiteListing()
        {
            return null;
        }

        //SSL

        public override StatusPDto InstallCertificate(DedicatedSslPDto dedicatedSsl)
        {
            return null;
        }

        public override GenerateCsrPDto CreateCsr(GenerateCsrPDto sslHelper)
        {
            return null;

        }

        public override StatusPDto UnInstallCertificate(DedicatedSslPDto sslHelper)
        {
            return null;

        }

        public override BRARENEX.Common.Provisioning.Dtos.WebServer.ServerIpsPDto GetServerIpList(BRARENEX.Common.Provisioning.Dtos.WebServer.ServerIpPDto serverIpPDto)
        {
            return null;
        }
        public override BRARENEX.Common.Provisioning.Dtos.WebServer.ServerWebsitesPDto GetServerWebsites()
        {
            return null;
        }
    }
}
