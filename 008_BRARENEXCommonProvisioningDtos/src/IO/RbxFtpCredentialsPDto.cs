/*
 * Plain FTP connection settings without status data: server, port, credentials and folder path.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class RbxFtpCredentialsPDto
    {
        public string FolderPath { get; set; }
        public string Server { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
    }
}
