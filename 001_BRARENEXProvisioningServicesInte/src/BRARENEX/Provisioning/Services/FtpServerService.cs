/*
 * Passes FTP site, user and permission requests to a back end from FtpServerFactory.Create, chosen
 * by a server type string, and returns the back end's result unchanged. The class has no fields,
 * so this code puts no order on the calls. Whatever state exists lives behind the factory. Nothing
 * is caught here, so an exception from the factory or from a back end reaches the caller as
 * thrown.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.FtpServer;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// FTP sites and users: each operation goes to the back end FtpServerFactory gives for the FtpServerType
    /// of its input (or its ftpServerType argument).
    /// </summary>
    public class FtpServerService : IFtpServerService
    {
        public StatusPDto CreateFtpSite(FtpSitePDto ftpManager)
        {
            // FtpServerType is read first, so a null DTO throws NullReferenceException before any
            // back end is chosen. After that the same DTO is handed over whole, not copied field
            // by field.
            return FtpServerFactory.Create(ftpManager.FtpServerType).CreateFtpSite(ftpManager);
        }

        public StatusPDto DeleteFtpSite(FtpSitePDto ftpManager)
        {
            return FtpServerFactory.Create(ftpManager.FtpServerType).DeleteFtpSite(ftpManager);
        }

        public FtpResultPDto FtpSiteExists(FtpSitePDto ftpManager)
        {
            return FtpServerFactory.Create(ftpManager.FtpServerType).FtpSiteExists(ftpManager);
        }

        public FtpSitePDto GetFtpInfo(FtpSitePDto ftpManager)
        {
            return FtpServerFactory.Create(ftpManager.FtpServerType).GetFtpInfo(ftpManager);
        }

        public StatusPDto UpdateFtpInfo(FtpSitePDto ftpManager)
        {
            return FtpServerFactory.Create(ftpManager.FtpServerType).UpdateFtpInfo(ftpManager);
        }

        public FtpSitesPDto GetFtpSiteList(string ftpServerType)
        {
            // Server-wide queries have no site DTO, so the caller names the server type directly.
            // The back end method then takes no arguments at all.
            return FtpServerFactory.Create(ftpServerType).GetFtpSiteList();
        }

        public FtpResultPDto GetFtpVersion(string ftpServerType)
        {
            return FtpServerFactory.Create(ftpServerType).GetFtpVersion();
        }

        public StatusPDto CreateFtpUser(FtpUserPDto ftpUser)
        {
            return FtpServerFactory.Create(ftpUser.FtpServerType).CreateFtpUser(ftpUser);
        }

        /// <summary>
        /// The type string is used only to choose the back end. userName and dcName are passed on
        /// as given, and neither is checked here.
        /// </summary>
        public StatusPDto DeleteFtpUser(string ftpServerType, string userName, string dcName)
        {
            return FtpServerFactory.Create(ftpServerType).DeleteFtpUser(userName, dcName);
        }

        public StatusPDto SetFtpPermissions(FolderSecurityPDto folderSecurity)
        {
            return FtpServerFactory.Create(folderSecurity.FtpServerType).SetFtpPermissions(folderSecurity);
        }

        public FtpResultPDto CheckFtpUserExistence(string ftpServerType, string userName, string dcName)
        {
            return FtpServerFactory.Create(ftpServerType).CheckFtpUserExistence(userName, dcName);
        }

        public FtpResultPDto EnableDisableFtpUser(FtpUserPDto ftpUser)
        {
            return FtpServerFactory.Create(ftpUser.FtpServerType).EnableDisableFtpUser(ftpUser);
        }

        public FtpResultPDto ChangeFtpUserPassword(FtpUserPDto ftpUser)
        {
            return FtpServerFactory.Create(ftpUser.FtpServerType).ChangeFtpUserPassword(ftpUser);
        }
    }
}
