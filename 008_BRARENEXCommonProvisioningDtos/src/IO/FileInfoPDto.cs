/*
 * Holds a file's full name, length, and creation and last-write times, plus the inherited status
 * fields.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileInfoPDto : StatusPDto
    {
        public string FullName { get; set; }
        public long Length { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastWriteTime { get; set; }
    }
}
