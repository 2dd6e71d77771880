/*
 * Carries an FTP server, port and login pair on top of StatusPDto's members; the port is a string,
 * so no numeric range is checked.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FtpConnectivityPDto : StatusPDto
    {
        public string FtpServer { get; set; }
        public string FtpPort { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
    }
}
