/*
 * Pairs a web server type and an FTP server type as strings.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class WebServerInputPDto
    {
        public string WebserverType { get; set; }
        public string FtpServerType { get; set; }
    }
}
