using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;

namespace BRARENEX.Worker.FtpServer
{
    /// <summary>
    /// Shared contract for every FTP back end: FtpServerService calls only these members. Failures answer
    /// with ErrorCode and ErrorDesc; success leaves ErrorCode empty.
    /// </summary>
    public abstract class FtpServerBase
    {
        protected HcLogger _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.FtpServer);

        #region FtpSite Operations

        /// <summary>Creates the FTP site (or, with DefaultFtpSite, its virtual directory in that site).</summary>
        public abstract StatusPDto CreateFtpSite(FtpSitePDto ftpManager);

        /// <summary>Deletes the FTP site (or its virtual directory in DefaultFtpSite).</summary>
        public abstract StatusPDto DeleteFtpSite(FtpSitePDto ftpManager);

        /// <summary>Exists tells whether the FTP site (or its virtual directory in DefaultFtpSite) is there.</summary>
        public abstract FtpResultPDto FtpSiteExists(FtpSitePDto ftpManager);

        /// <summary>The site's address, port, folder, anonymous access, logging and rights.</summary>
        public abstract FtpSitePDto GetFtpInfo(FtpSitePDto ftpManager);

        /// <summary>Changes the settings whose *Update flag is set.</summary>
        public abstract StatusPDto UpdateFtpInfo(FtpSitePDto ftpManager);

        /// <summary>Every FTP site of the server, as GetFtpInfo gives each.</summary>
        public abstract FtpSitesPDto GetFtpSiteList();

        /// <summary>The major version of the FTP server.</summary>
        public abstract FtpResultPDto GetFtpVersion();

        #endregion FtpSite Operations

        #region User Management

        /// <summary>Creates the user, puts it in GroupName and gives it PermittedPath as its FTP folder.</summary>
        public abstract StatusPDto CreateFtpUser(FtpUserPDto ftpUser);

        public abstract StatusPDto DeleteFtpUser(string userName, string dcName);

        /// <summary>Grants or revokes the trustee's rights on the folder (and below it with Inherit).</summary>
        public abstract StatusPDto SetFtpPermissions(FolderSecurityPDto folderSecurity);

        public abstract FtpResultPDto CheckFtpUserExistence(string userName, string dcName);

        /// <summary>Disables the user when AccountDisabled is 1, else enables it.</summary>
        public abstract FtpResultPDto EnableDisableFtpUser(FtpUserPDto ftpUser);

        public abstract FtpResultPDto ChangeFtpUserPassword(FtpUserPDto ftpUser);

        #endregion User Management
    }
}
