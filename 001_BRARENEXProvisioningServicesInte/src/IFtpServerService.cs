using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using System.ServiceModel;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// Contract for FTP site and user management; members marked OperationContract are visible to
    /// remote callers, and renaming any of them changes the contract clients bind to. A server type
    /// string selects the FTP implementation for calls that take one.
    /// </summary>
    [ServiceContract()]
    public interface IFtpServerService
    {
        #region FtpSite Operations

        /// <summary>
        /// This Method is used to Create
        /// a FTP Site
        /// The Request Should include:
        /// Ftp Site name
        /// </summary>
        /// <param name="ftpManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto CreateFtpSite(FtpSitePDto ftpManager);

        /// <summary>
        /// This Method is used to Delete
        /// an exisitng FTP Site
        /// The Request should include:
        /// Ftp Site name
        /// </summary>
        /// <param name="ftpManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto DeleteFtpSite(FtpSitePDto ftpManager);

        /// <summary>
        /// This Method is used to check if
        /// the FTP site already exists
        /// The Request should include:
        /// Website name
        /// </summary>
        /// <param name="ftpManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] FtpResultPDto FtpSiteExists(FtpSitePDto ftpManager);

        /// <summary>
        /// This Method is used to
        /// get information from the existing ftp site.
        /// The Request should include:
        /// Website name
        ///
        /// </summary>
        /// <param name="ftpManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] FtpSitePDto GetFtpInfo(FtpSitePDto ftpManager);

        /// <summary>
        /// This Method is used to update
        /// Ftp Site information
        /// The Request should include:
        /// website name,port
        /// </summary>
        /// <param name="ftpManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto UpdateFtpInfo(FtpSitePDto ftpManager);

        /// <summary>
        ///
        /// This method is used to get all Ftp Sites avaliable on the server
        /// All Ftp Sites Listed will be of type required by user i.e same as input
        /// </summary>
        /// <param name="ftpServerType">type of ftp required</param>
        [OperationContract] FtpSitesPDto GetFtpSiteList(string ftpServerType);


        /// <summary>
        /// This method is used to get version of ftp avaliable on the server
        /// </summary>
        /// <param name="ftpServerType">type of ftp server</param>
        [OperationContract] FtpResultPDto GetFtpVersion(string ftpServerType);

        #endregion FtpSite Operations

        #region User Management

        /// <summary>
        /// This method is used to create a new user on
        /// the ftp server.
        /// When this method creates a user on the server
        /// it is also required to set up
        /// access to the folder.
        /// The Request should include:
        /// username, password,ftpsitepath
        /// </summary>
        /// <param name="ftpUser">This accepts FTP username and password,FTPSite path</param>
        [OperationContract] StatusPDto CreateFtpUser(FtpUserPDto ftpUser);

        /// <summary>
        /// This method is used to remove a
        /// User from the ftp server.
        /// The Request should include:
        /// username
        /// </summary>
        /// <param name="ftpServerType">This should be the complete input type with all the required properties and there values</param>
        /// <param name="userName">Username to be entered </param>
        /// <param name="dcName">Domian Contoller name as input </param>
        [OperationContract] StatusPDto DeleteFtpUser(string ftpServerType, string userName, string dcName);


        /// <summary>
        /// This Method is used to set permissions for
        /// FTP User on Server.
        /// Permissions will be set for the complete folder
        /// i.e on folder and subfolders
        /// Access Rights are applied
        /// to the user based on the username.
        /// Permission access levels are
        /// Read,Write,Delete,Modify,FullControl
        /// </summary>
        /// <param name="folderSecurity">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto SetFtpPermissions(FolderSecurityPDto folderSecurity);

        /// <summary>
        /// Reports whether the user exists through FtpResultPDto rather than a fault, so callers
        /// should read the result instead of expecting an error. It takes the same server type,
        /// user name and domain controller name as DeleteFtpUser, so both can be driven from the
        /// same values.
        /// </summary>
        [OperationContract] FtpResultPDto CheckFtpUserExistence(string ftpServerType, string userName, string dcName);

        #endregion User Management

        /// <summary>
        /// This method is used to disable or enable
        /// FTP user
        /// </summary>
        /// <param name="ftpUser">This accepts FTP username and password,FTPSite path</param>
        [OperationContract] FtpResultPDto EnableDisableFtpUser(FtpUserPDto ftpUser);

        /// <summary>
        /// This method is used to change password
        /// for FTP user
        /// </summary>
        /// <param name="ftpUser">This accepts FTP username and password,FTPSite path</param>
        [OperationContract] FtpResultPDto ChangeFtpUserPassword(FtpUserPDto ftpUser);
    }
}
