namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class Websites
        {
            //Product Name
            public const string Website = "websites";
            public const string FTPAccounts = "ftpaccounts";
            
            //SubDomains
            public const string Subdomains = "subdomains";
            /// <summary>
            /// Version options for these keys are kept in a separate table rather than in this
            /// value.
            /// </summary>
            public const string DotNet = "dotnet";//use table for let's say versions.
            public const string Php = "php";//use table
            public const string Perl = "perl";//use table
            public const string ColdFusion = "coldfusion";
            public const string StatsDomains = "statsdomains"; //use table
            /// <summary>
            /// The value is singular "ipaddress", unlike other plural keys.
            /// </summary>
            public const string IpAddresses = "ipaddress";//ipaddress
            public const string SharedSsl = "sharedssl";

            //Website Pages
            public const string VirtualDirectory = "Virtual Directory";
            public const string FtpSite = "Ftp Site";
            public const string FtpUser = "Ftp User";
            public const string ParkingPage = "Parking Page";
            public const string Permissions = "Permissions";
            public const string Stats = "Stats";


            //records in QuotaTypes
            public const string BandWidth = "bandwidth"; // for disk usage
            public const string DiskUsage = "DiskUsage";



            //for other things
            public const string BandwidthDisplayName = "Bandwidth (MB)";

        }
    }
}
