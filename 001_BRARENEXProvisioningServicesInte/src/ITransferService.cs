/*
 * Declares the WCF contract for moving files between caller and service: download and upload
 * through RemoteFileInfo, plus reading file metadata and setting a file's last-write time. None is
 * marked one-way, so even the void UploadFile is request-reply.
 */
using System.IO;
using System.ServiceModel;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    [ServiceContract]
    public interface ITransferService
    {
        // Download file
        [OperationContract]
        RemoteFileInfo DownloadFile(DownloadRequest request);

        // Get File Info
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.IO.FileInfoPDto GetFileInfo(BRARENEX.Common.Provisioning.Dtos.IO.FileFolderPDto folderPDto);

        // Set File Info
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto SetFileInfo(string filePath, System.DateTime lastWriteTime);

        // Upload file
        [OperationContract]
        void UploadFile(RemoteFileInfo request);
    }
}
