/*
 * Extends StatusPDto with a website's name, its state as text, and a webserver config file.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class WebsiteStatePDto : StatusPDto
    {
        public string WebsiteName { get; set; }

        public string State { get; set; }

        public string WebserverConfigFile { get; set; }
    }
}
