/*
 * Bundles the fields of a file or folder operation: current folder, source, destination and new
 * name, text or binary content, a kind code and folder flag, server types, and a user name and
 * password.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FileFolderPDto : StatusPDto
    {
        public string CurrentFolder { get; set; }
        public string SourcePath { get; set; }
        public string DestinationPath { get; set; }
        public string NewName { get; set; }
        public short FileFolderType { get; set; }
        public string FileContent { get; set; }
        public byte[] BinaryContent { get; set; }
        /// <summary>
        /// StartIndex and FileSize are long, so offsets and sizes beyond the int range fit.
        /// </summary>
        public long StartIndex { get; set; }
        public long FileSize { get; set; }
        public bool IsFolder { get; set; }
        public string Name { get; set; }
        public DateTime LastModified { get; set; }
        public string SourceServerType { get; set; }
        public string DestinationServerType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
