/*
 * Reports a path's total Size as a long, its file and folder counts as ints, and its created and
 * modified times, beside the inherited status.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileFolderDetailsPDto : StatusPDto
    {
        public string Path { get; set; }
        public long Size { get; set; }
        public int FileCount { get; set; }
        public int FolderCount { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
    }
}
