
/*
 * Extends the mail domain settings with alias, admin address, domain IP, template and capacity
 * limits, so one object holds a whole mail server record.
 */
namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class MailServerPDto
        : MailDomainPDto
    {
        public string AdminDefaultAlias { get; set; }
        public string AdminEmailAddress { get; set; }
        public string MailDomainIp { get; set; }
        public string DomainTemplate { get; set; }
        public uint MaxMailBoxes { get; set; }
        public double DomainSize { get; set; }
    }
}
