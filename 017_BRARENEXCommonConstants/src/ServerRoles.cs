/*
 * Lists upper-case server role codes, two provider codes, one database label, and a set of
 * lower-case service category names.
 */
namespace BRARENEX.Common.Constants
{
    public class ServerRoles
    {
        /// <summary>
        /// These are upper-case role codes; DynamicsServer holds DYNAMICSCRMSERVER, which is longer
        /// than its field name.
        /// </summary>
        public const string FTPServer = "FTPSERVER";
        public const string WebServer = "WEBSERVER";
        public const string DNSServer = "DNSSERVER";
        public const string MailsServer = "MAILSERVER";
        public const string ExchangeServer = "EXCHANGESERVER";
        public const string DatabaseServer = "DATABASESERVER";
        public const string SharePointServer = "SHAREPOINTSERVER";
        public const string BalckBerryServer = "BLACKBERRYSERVER";
        public const string DynamicsServer = "DYNAMICSCRMSERVER";
        public const string VirtualizationServer = "VIRTUALIZATIONSERVER";
        public const string SkypeForBusiness = "SKYPEFORBUSINESS";
        public const string ActiveDirectory = "ACTIVEDIRECTORY";
        public const string OFFICE365 = "OFFICE365";

        public const string MsOnline = "MSONLINE";
        public const string Amazon = "AMAZON";

        /// <summary>
        /// The only value here with mixed case and a space.
        /// </summary>
        public const string HcDatabase = "BRARENEX database";

        /// <summary>
        /// Lower-case categories, distinct strings from the upper-case role codes above.
        /// Communication has no upper-case counterpart, and FTPServer, ActiveDirectory and
        /// OFFICE365 have no category.
        /// </summary>
        public const string Web = "web";
        public const string Dns = "dns";
        public const string Mail = "mail";
        public const string Exchange = "exchange";
        public const string Database = "database";
        public const string SharePoint = "sharepoint";
        public const string BalckBerry = "blackberry";
        public const string DynamicCrm = "dynamiccrm";
        public const string Virtualization = "virtualization";
        public const string Communication = "communication";

    }
}
