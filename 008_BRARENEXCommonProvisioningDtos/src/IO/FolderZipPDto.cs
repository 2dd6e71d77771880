/*
 * Holds folders to put into the zip at ZipFilePath; the folder list starts empty rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FolderZipPDto : StatusPDto
    {
        public IList<string> Folders { get; set; } = new List<string>();
        public string ZipFilePath { get; set; }
    }
}
