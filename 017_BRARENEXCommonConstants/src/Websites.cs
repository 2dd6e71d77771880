/*
 * Website folder names, file names, PHP handler modes, a list of default documents and one
 * upper-case flag, all as strings.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class Websites
    {
        public const String Www = "www";
        public const String Log = "log";
        public const String Special = "special";
        public const String Db = "db";
        /// <summary>
        /// Tools is capitalized, unlike the lower-case folder names above.
        /// </summary>
        public const String Tools = "Tools";
        public const String AwstatsZip = "Awstats.zip";

        public const String DsoHandler = "DSO";
        public const String FastCgi = "FastCGI";
        public const String PhpFpm = "PHP-FPM";

        public const String ObjectTypeFile = "File";

        public const String None = "None";

        /// <summary>
        /// One comma-separated string with no spaces, naming eleven documents from index.php to
        /// awstats.pl.
        /// </summary>
        public const String DefaultDocuments = "index.php,default.html,default.htm,default.asp,default.aspx,index.htm,index.html,index.cfm,index.asp,index.aspx,awstats.pl";

        public const String DeletedWebsitesForBandwidth = "DELETEDWEBSITESFORBANDWIDTH";
    }
}
