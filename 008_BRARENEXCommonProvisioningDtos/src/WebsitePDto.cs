using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos
{
    /// <summary>
    /// A new instance starts with Port 80, state "Stopped", and every bool flag set to true: app
    /// pool creation, BRARENEX site, IP update, logging update, logging enabled and log folder
    /// update. A caller that wants any of these off must set it to false explicitly. Leaving a flag
    /// unset never means "off". The string paths, IP addresses, admin name, PHP handler and DC name
    /// have no default and stay null until assigned.
    /// </summary>
    public class WebsitePDto : CommonWebsitePropertiesPDto
    {
        /// <summary>
        /// The website root folder.
        /// </summary>
        public string RootFolderPath { get; set; }

        /// <summary>
        /// The web space folder.
        /// </summary>
        public string WebspacePath { get; set; }

        /// <summary>
        /// The website port.
        /// </summary>
        public uint Port { get; set; } = 80;

        /// <summary>
        /// The ip address
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// The old ip address
        /// </summary>
        public string OldIpAddress { get; set; }

        /// <summary>
        /// Flag for creating appPool.
        /// </summary>
        public bool CreateSiteAppPool { get; set; } = true;


        /// <summary>
        /// Flag for Hcsite.
        /// </summary>
        public bool IsHcSite { get; set; } = true;

        /// <summary>
        /// The ipaddress update
        /// </summary>
        public bool IpAddressUpdate { get; set; } = true;

        /// <summary>
        /// The www folder 
        /// </summary>
        public string WwwFolder { get; set; }

        /// <summary>
        ///The website state
        /// </summary>
        public string WebsiteState { get; set; } = "Stopped";

        /// <summary>
        ///The log folder 
        /// </summary>
        public string LogFolder { get; set; }

        /// <summary>
        ///The log update 
        /// </summary>
        public bool LoggingUpdate { get; set; } = true;

        /// <summary>
        ///The logging enabled flag 
        /// </summary>
        public bool EnableLogging { get; set; } = true;

        /// <summary>
        ///The log folder update 
        /// </summary>
        public bool LogFolderUpdate { get; set; } = true;

        /// <summary>
        ///The web admin name 
        /// </summary>
        public string WebadminName { get; set; }

        /// <summary>
        ///The php handler 
        /// </summary>
        public string PhpHandler { get; set; }

        /// <summary>
        /// The domain controller name.
        /// </summary>
        public string DcName { get; set; }

               
    }
}
