/*
 * Names of the web server worker's special folders, of a server status section and of a common
 * error code, plus the short stage codes that site-folder creation returns.
 */
namespace BRARENEX.Worker.WebServer.Constants
{
    public static class WebServerConstants
    {
        public const string IncluedFolderName = "_include";
        public const string SystemFolderName = "_system";
        public const string ServersStatusActiveSection = "Active";
        public const string WmiErrorsCommonError = "WmiError";
    }

    /// <summary>
    /// The codes CreateSiteFolders returns (short), one per stage.
    /// </summary>
    public static class WebsiteCreationStatus
    {
        public const short Success = 0;
        public const short CouldNotSetPermissions = 1;
        public const short CouldNotCreateWebConfig = 2;
    }
}
