/*
 * Handles file transfer and file-detail requests against the file system of the machine running
 * the service. Downloads and uploads move content as a stream inside RemoteFileInfo, and they
 * report a missing file or folder by throwing FaultException. GetFileInfo and SetFileInfo catch
 * every exception instead and return ErrorCodeN 1 with the exception message.
 */
using System;
using System.IO;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Provisioning.Services.Interfaces;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Moves files between the panel and the server as streams, and reads or sets a file's details.
    /// </summary>
    public class TransferService : ITransferService
    {
        public RemoteFileInfo DownloadFile(DownloadRequest request)
        {
            if (!File.Exists(request.FileName))
                throw new FaultException("File not found: " + request.FileName);
            // The opened read stream is placed in the reply and is not closed here, so whoever
            // consumes RemoteFileInfo owns it.
            return new RemoteFileInfo { Targetpath = request.FileName, FileByteStream = File.OpenRead(request.FileName) };
        }

        public FileInfoPDto GetFileInfo(FileFolderPDto folderPDto)
        {
            var info = new FileInfoPDto();
            try
            {
                var file = new FileInfo(folderPDto.SourcePath);
                // FileInfo does not throw for a missing path, so this explicit check is what turns
                // a missing file into an error reply.
                if (!file.Exists)
                    throw new FileNotFoundException("File not found: " + folderPDto.SourcePath);
                info.FullName = file.FullName;
                info.Length = file.Length;
                // Creation and write times are local times, not UTC.
                info.CreationTime = file.CreationTime;
                info.LastWriteTime = file.LastWriteTime;
            }
            catch (Exception ex)
            {
                info.ErrorCodeN = 1;
                info.ErrorDesc = ex.Message;
            }
            return info;
        }

        public StatusPDto SetFileInfo(string filePath, DateTime lastWriteTime)
        {
            var status = new StatusPDto();
            try
            {
                // The explicit check means a missing file always yields this message, whatever
                // SetLastWriteTime itself would report.
                if (!File.Exists(filePath))
                    throw new FileNotFoundException("File not found: " + filePath);
                File.SetLastWriteTime(filePath, lastWriteTime);
            }
            catch (Exception ex)
            {
                status.ErrorCodeN = 1;
                status.ErrorDesc = ex.Message;
            }
            return status;
        }

        public void UploadFile(RemoteFileInfo request)
        {
            // A bare file name gives an empty directory and a root path gives null;
            // Directory.Exists reports both as absent, so such uploads fail here.
            if (!Directory.Exists(Path.GetDirectoryName(request.Targetpath)))
                throw new FaultException("Folder not found: " + Path.GetDirectoryName(request.Targetpath));
            // File.Create overwrites any existing file at the target. The incoming stream is read
            // to its end but is not disposed here.
            using (var target = File.Create(request.Targetpath))
            {
                request.FileByteStream.CopyTo(target);
            }
        }
    }
}
