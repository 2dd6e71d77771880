
/*
 * Carries the settings for one mail domain, adding server address, port, admin login and mailbox
 * size to the fields inherited from StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class MailDomainPDto
        : StatusPDto
    {
        public string MailServerType { get; set; }
        public string MailDomainName { get; set; }
        public string AdminUser { get; set; }
        public string AdminPassword { get; set; }
        public uint MailServerPort { get; set; }
        public string MailDomainDir { get; set; }
        public string MailServerIp { get; set; }
        /// <summary>
        /// Held as a short rather than a bool, so any small number can be stored; the code here
        /// gives no meaning to its values.
        /// </summary>
        public short IsHttps { get; set; }
        public int MailboxSize { get; set; }
    }

}
