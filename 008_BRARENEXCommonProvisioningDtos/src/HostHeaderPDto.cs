/*
 * Describes one website binding: the website name and numeric id, host header, IP address, port
 * and web server config file.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class HostHeaderPDto : StatusPDto
    {
        public string WebsiteName { get; set; }
        public string HostHeaderName { get; set; }
        public string IpAddress { get; set; }
        public int WebsiteId { get; set; }
        public int Port { get; set; }
        public string WebserverConfigFile { get; set; }
    }
}
