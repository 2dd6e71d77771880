/*
 * Pairs a DirectoryInfo array with a list of FileFolderPDto entries, extending StatusPDto.
 */
using System.Collections.Generic;
using System.IO;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class RbxDirectoryInfoPDto : StatusPDto
    {
        public System.IO.DirectoryInfo[] Directories { get; set; }
        public IList<FileFolderPDto> SubFolderStructure { get; set; }
    }
}
