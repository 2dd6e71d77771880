/*
 * Holds files to put into the zip at ZipFilePath; the file list starts empty rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FilesZipPDto : StatusPDto
    {
        public IList<string> Files { get; set; } = new List<string>();
        public string ZipFilePath { get; set; }
    }
}
