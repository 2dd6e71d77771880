/*
 * Holds text to write at FilePath, an Append flag, and the inherited status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileWritePDto : StatusPDto
    {
        public string FilePath { get; set; }
        public string Text { get; set; }
        public bool Append { get; set; }
    }
}
