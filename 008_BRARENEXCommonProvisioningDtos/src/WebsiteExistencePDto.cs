/*
 * Reports whether a named website exists, with its server config file and inherited status.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
	public class WebsiteExistencePDto:StatusPDto
	{
		public string WebsiteName { get; set; }
		public bool Exists { get; set; }
		public string WebserverConfigFile { get; set; }
	}

}
