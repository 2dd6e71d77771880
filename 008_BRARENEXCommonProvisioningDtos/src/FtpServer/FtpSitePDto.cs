
/*
 * Holds the settings for one FTP site, adding them to what StatusPDto carries. Most public
 * properties read and write a private auto-property of the same name with a leading underscore, so
 * each value lives in one place and nothing is validated or derived. Four boolean Update
 * properties sit beside the values they are named for but are stored separately. Assigning a value
 * never sets its flag, so a caller must set both.
 */
namespace BRARENEX.Common.Provisioning.Dtos.FtpServer
{
    public class FtpSitePDto : StatusPDto
    {
        public string FtpServerType { get; set; }
        public string DefaultFtpSite { get; set; }
        public string FtpUserName { get => _FtpUserName; set => _FtpUserName = value; }

        private string _WebsiteName { get; set; }
        public string WebsiteName { get => _WebsiteName; set => _WebsiteName = value; }

        private string _FtpSiteName { get; set; }
        public string FtpSiteName { get => _FtpSiteName; set => _FtpSiteName = value; }

        private string _VirtualDirName { get; set; }
        public string VirtualDirName { get => _VirtualDirName; set => _VirtualDirName = value; }


        private bool _IpBased { get; set; }
        public bool IpBased { get => _IpBased; set => _IpBased = value; }

        private bool _AllowAnonymous { get; set; }
        public bool AllowAnonymous { get => _AllowAnonymous; set => _AllowAnonymous = value; }

        private string _AnonymousUser { get; set; }
        public string AnonymousUser { get => _AnonymousUser; set => _AnonymousUser = value; }

        private string _AnonymousUserPass { get; set; }
        public string AnonymousUserPass { get => _AnonymousUserPass; set => _AnonymousUserPass = value; }

        private string _LogFolder { get; set; }
        public string LogFolder { get => _LogFolder; set => _LogFolder = value; }

        private bool _LoggingEnabled { get; set; }
        public bool LoggingEnabled { get => _LoggingEnabled; set => _LoggingEnabled = value; }

        private string _IpAddress { get; set; }
        public string IpAddress { get => _IpAddress; set => _IpAddress = value; }
        /// <summary>
        /// Unsigned, so a port cannot be negative; it stays 0 until assigned.
        /// </summary>
        public uint Port { get; set; }

        public bool LoggingUpdate { get => _LoggingUpdates; set => _LoggingUpdates = value; }
        public bool LogFolderUpdate { get => _LogFolderUpdate; set => _LogFolderUpdate = value; }
        public bool AllowAnonymousUpdate { get => _AllowAnonymousUpdate; set => _AllowAnonymousUpdate = value; }
        public bool IpAddressUpdate { get => _IpAddressUpdate; set => _IpAddressUpdate = value; }

        /// <summary>
        /// Both default to 0 and, as short, accept any value from -32768 to 32767, none of which is
        /// checked here.
        /// </summary>
        private short _Read { get; set; }
        private short _Write { get; set; }
        public short Read { get => _Read; set => _Read = value; }
        public short Write { get => _Write; set => _Write = value; }
        public string FtpFolder { get; set; }
        /// <summary>
        /// A public field rather than a property, so it has no getter or setter and starts as null.
        /// </summary>
        public string FtpNamedRootDir;

        public string PermittedPath { get => _PermittedPath; set => _PermittedPath = value; }

        /// <summary>
        /// Backing stores for the forwarding properties declared above; C# allows members to be
        /// used before their declaration within a class.
        /// </summary>
        private string _FtpUserName { get; set; }
        private string _PermittedPath { get; set; }
        private bool _AllowAnonymousUpdate { get; set; }
        private bool _LogFolderUpdate { get; set; }
        private bool _LoggingUpdates { get; set; }
        private bool _IpAddressUpdate { get; set; }

    }
}
