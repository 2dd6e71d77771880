/*
 * Pairs a website, its server config file and root folder with a mail domain, mail server type and
 * server IP, plus inherited status fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
	public class WebMailPDto:StatusPDto
	{
		public string WebsiteName { get; set; }
		public string WebserverConfigFile { get; set; }
		public string RootFolderPath { get; set; }
		public string MailDomainName { get; set; }
		public string MailServerType { get; set; }
		public string MailServerIp { get; set; }
	}
}
