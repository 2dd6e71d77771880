/*
 * Holds FileFolderPDto entries with status; the list starts as an empty list rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileFoldersPDto : StatusPDto
    {
        public IList<FileFolderPDto> FileFolders { get; set; } = new List<FileFolderPDto>();
    }
}
