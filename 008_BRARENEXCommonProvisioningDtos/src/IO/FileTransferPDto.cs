/*
 * Describes one transfer: a server type and login, a path, a file name and file path, and a
 * StartIndex to EndIndex range within a file of FileSize.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileTransferPDto : StatusPDto
    {
        public string ServerType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Path { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public long StartIndex { get; set; }
        public long EndIndex { get; set; }
        public long FileSize { get; set; }
    }
}
