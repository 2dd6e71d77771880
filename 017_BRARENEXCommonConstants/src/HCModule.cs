/*
 * Defines string codes for module kinds such as virtual machines, websites, databases and
 * mailboxes. Only the mail-domain code is lowercase.
 */
namespace BRARENEX.Common.Constants
{
    public class HCModule
    {
        public const string VM = "VMS";
        public const string CloudVms = "CLOUDVMS";
        public const string Websites = "WEBSITES";
        public const string Database = "DB";
        public const string MailDomains = "mdn0";
        public const string Exchange = "MBX";
    }
}
