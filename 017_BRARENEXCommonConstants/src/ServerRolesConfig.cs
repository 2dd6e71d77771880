/*
 * Lists server role and service setting strings as constants on ServerRolesConfig, a class outside
 * Resources. Within the regions the values follow a lowercase group_item pattern, such as web_php
 * or database_mysqldatabases. Most constants after the last region are bare product or platform
 * names, and two are display texts. As const strings, their values are compiled into any code that
 * reads them, so changing a value means rebuilding that code.
 */
namespace BRARENEX.Common.Constants
{
    public class ServerRolesConfig
    {
        #region WebServices
        /// <summary>
        /// Not the same string as WebFtpAccounts, which holds web_ftpaccounts; the two are separate
        /// values.
        /// </summary>
        public const string FtpAccounts = "ftp_accounts";
        public const string WebSharedssl = "web_sharedssl";
        public const string WebAcl = "web_acl";
        public const string WebDedicatedssl = "web_dedicatedssl";
        public const string WebIsc = "web_isc";
        public const string WebOdbcdsn = "web_odbcdsn";
        public const string WebCom = "web_com";
        public const string WebIpBasedDomains = "web_ipbaseddomains";
        public const string WebsubDomains = "web_subdomains";
        public const string WebRubyOnRails = "web_rubyonrails";
        public const string WebFrontPage = "web_frontpage";
        public const string WebPhp = "web_php";
        public const string WebPerl = "web_perl";
        public const string WebColdFusionmx = "web_coldfusionmx";
        public const string WebNetFrameWork = "web_netframework";
        public const string WebAspFusion = "web_aspfusion";
        public const string WebStatisticSitesType = "web_statisticsitestype";
        public const string WebStatisticSites = "web_statisticsites";
        #endregion

        #region Database Services
        public const string DatabaseSqlServer = "database_sqlserverdatabases";
        public const string DatabaseMySqlServer = "database_mysqldatabases";
        #endregion

        #region Email Services
        public const string Mail_Server = "mail_servers";
        #endregion

        #region SharePoint Services
        public const string SharePoint_Server = "sharepoint_servers";
        #endregion

        #region Communication Services
        public const string Communication_Server = "communication_servers";
        #endregion

        #region Crm Services
        public const string CRM_Server = "crm_servers";
        #endregion

        #region Virtualization Services
        public const string Virtualization_Server = "virtualization_servers";
        #endregion

        #region Exchange Services
        public const string Exchange_Server = "exchange_servers";
        public const string Exchange_BlackBerryEnabled = "exchange_blackberryenabled";
        #endregion

        #region Windows Services
        /// <summary>
        /// Sits in the Windows Services region but uses the web_ prefix like the web service
        /// values.
        /// </summary>
        public const string WebCronsJob = "web_cronjobs";
        #endregion

        #region DNS Services
        public const string Dns_Server = "dns_servers";
        /// <summary>
        /// Paired with SimpleDnsPlus8, which adds a version suffix; the two are matched as separate
        /// strings.
        /// </summary>
        public const string SimpleDnsPlus = "simpledns";
        public const string SimpleDnsPlus8 = "simpledns8";
        #endregion

        #region Blackberry
         public const string BlackberryBlackberryserverheaderwindows = "blackberry_blackberryserverheaderwindows";
        #endregion

        #region Virtualization
        public const string Virtualization_InternalNetwork = "virtualization_internalnetwork";
        #endregion
        /// <summary>
        /// From here the values sit outside any region, and most carry no group prefix.
        /// </summary>
        public const string VMware = "vmware";
        public const string HyperV = "hyperv";
        /// <summary>
        /// Capitalised, unlike the lowercase role values, so ordinal comparisons need this exact
        /// case.
        /// </summary>
        public const string AdSelectionLocal = "Local";
        public const string AdSelectionRemote = "Remote";
        public const string Exchange2013 = "exchange2013";
        public const string Exchange2010 = "exchange2010";
        public const string Exchange2016 = "exchange2016";

        public const string WebFtpAccounts = "web_ftpaccounts";
        public const string IceWarp = "icewarp";
        public const string SmarterMail = "smartermail";
        public const string MailEnable = "mailenable";
        /// <summary>
        /// Unlike the other product names here, this value uses the group_item form with an
        /// office365 prefix.
        /// </summary>
        public const string Office365 = "office365_office365headermsonline";

        /// <summary>
        /// A readable phrase with a space, not a lowercase code value like the rest.
        /// </summary>
        public const string NotInstalled = "Not Installed";
       
    }
}
