/*
 * Carries a server login (authentication type, user name, password), the server's IP and a root
 * folder path, alongside the inherited status fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileFolderSearchPDto : StatusPDto
    {
        public string AuthenticationType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ServerIp { get; set; }
        public string RootFolderPath { get; set; }
    }
}
