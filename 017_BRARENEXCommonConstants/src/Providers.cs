/*
 * Maps each supported provider to a string identifier, covering virtualization, cloud, database,
 * mail, web server, statistics, DNS and directory services.
 */
namespace BRARENEX.Common.Constants
{
    public class Providers
    {
        #region Properties
        public const string HyperV = "hyperv";
        public const string Azure = "azure";
        public const string Amazon = "amazon";
        /// <summary>
        /// Amazon and Ec2 are separate strings, so a check against one won't match the other.
        /// </summary>
        public const string Ec2 = "ec2";
        /// <summary>
        /// These hold the same values as Database.Types.MySQL and SQLServer.
        /// </summary>
        public const string MySql = "mysql";
        public const string SqlServer = "mssql";
        public const string Exchange = "exchange";
        public const string Office365 = "office365";
        public const string Iis = "iis";
        public const string Apache = "apache";
        public const string Vmware = "vmware";
        /// <summary>
        /// Casing varies: the statistics and DNS names keep mixed or upper case, while the others
        /// are lowercase.
        /// </summary>
        public const string AwStats = "AWStats";
        public const string Webalizer = "Webalizer";
        public const string SmarterStats = "SmarterStats";
        public const string IceWarp = "icewarp";
        public const string SendMail = "sendmail";
        public const string Qmail = "qmail";
        public const string Exim = "exim";
        public const string Postfix = "postfix";
        public const string MailEnable = "mailenable";
        public const string SmarterMail = "smartermail";
        public const string MsDns = "MSDNS";
        public const string SimpleDns = "SIMPLEDNS";
        /// <summary>
        /// SimpleDns8 is its own identifier, not a variant of SimpleDns.
        /// </summary>
        public const string SimpleDns8 = "SIMPLEDNS8";
        public const string ActiveDirectory = "activedirectory";
        #endregion
    }
}
