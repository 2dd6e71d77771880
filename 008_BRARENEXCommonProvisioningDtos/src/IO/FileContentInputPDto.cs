/*
 * Describes BytesToRead bytes from offset StartIndex in FilePath; the offset is a long, the count
 * an int.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileContentInputPDto : StatusPDto
    {
        public string FilePath { get; set; }
        public long StartIndex { get; set; }
        public int BytesToRead { get; set; }
    }
}
