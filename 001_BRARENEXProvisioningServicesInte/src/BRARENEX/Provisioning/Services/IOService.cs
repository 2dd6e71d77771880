using System.IO;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using System.Management;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Worker.IO;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Provisioning.Services.Interfaces;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Every member returns null without reading its argument or touching the file system, DNS, FTP
    /// or the network, so no input, null included, raises an exception here. Callers must
    /// null-check each result before reading a status or payload.
    /// </summary>
    public class IOService : IIOService
    {
        #region File

        public StatusPDto CreateFile(FileFolderPDto fileFolderP)
        {
            return null;
        }

        public StatusPDto RenameFile(FileFolderPDto fileFolderP)
        {
            return null;
        }

        public StatusPDto DeleteFile(FileFolderPDto fileFolderP)
        {
            return null;
        }

        public StatusPDto ZipFiles(FilesZipPDto fileZipPdto)
        {
            return null;
        }

        public StatusPDto UnzipFile(FileFolderPDto folderPDto)
        {
            return null;
        }

        /// <summary>
        /// The result is null rather than an object with empty content.
        /// </summary>
        public FileFolderPDto GetFileContent(FileContentInputPDto folderPDto)
        {
            return null;
        }

        public StatusPDto SendFileToServer(FileTransferPDto folderPDto)
        {
            return null;
        }

        public StatusPDto CopyFile(FileFolderPDto filePDto)
        {
            return null;
        }

        /// <summary>
        /// Behaves exactly like CopyFile: it returns synchronously and starts no background work,
        /// so nothing is still running after it returns.
        /// </summary>
        public StatusPDto CopyFileASync(FileFolderPDto filePDto)
        {
            return null;
        }

        #endregion File

        #region Folder

        public StatusPDto CreateFolder(FileFolderPDto folderPDto)
        {
            return null;
        }

        public StatusPDto RenameFolder(FileFolderPDto folderPDto)
        {
            return null;
        }


        public StatusPDto DeleteFolder(FileFolderPDto folderPDto)
        {
            return null;
        }

        public StatusPDto ZipFolder(FolderZipPDto fileZipPdto)
        {
            return null;
        }

        public FileFoldersPDto GetSubFoldersStructure(FileFolderPDto folderPDto)
        {
            return null;
        }

        public FileFoldersPDto GetRootFolders(FileFolderSearchPDto fileFolderPDto)
        {
            return null;
        }

        public FileFolderDetailsPDto GetFolderSize(FileFolderPDto fileFolderPDto)
        {
            return null;
        }

        public FileFolderDetailsPDto GetFileSize(FileFolderPDto fileFolderPDto)
        {
            return null;
        }

        /// <summary>
        /// A null result reports neither presence nor absence, so callers cannot infer either one
        /// from it.
        /// </summary>
        public StatusPDto CheckExistance(FileFolderPDto fileFolderPDto)
        {
            return null;
        }

        public StatusPDto CopyFolder(FileFolderPDto folderPDto)
        {
            return null;
        }

        public StatusPDto MoveFolderContent(FileFolderPDto folderPDto)
        {
            return null;
        }

        public StatusPDto DeleteFolderContents(FileFolderPDto folderPDto)
        {
            return null;
        }

        #endregion Folder

        public StatusPDto SaveDataToFile(FileFolderPDto filePDto)
        {
            return null;
        }

        public StatusPDto SaveBinaryDataToFile(FileFolderPDto filePDto)
        {
            return null;
        }

        public VpsBandwidthUsageReocordsListPDto ParseForUsedBandwidth(VirtualizationServerBandwidthSettingsPDto bandwidthSettingsPDto)
        {
            return null;
        }

        public StatusPDto CheckProvisioningCredentials()
        {
            return null;
        }

        public StatusPDto WriteTextToFile(FileWritePDto inputPDto)
        {
            return null;
        }

        public FilesPDto GetFolderFiles(FileFolderPDto folderPDto)
        {
            return null;
        }

        public FileInfoPDto GetFileInfo(FileFolderPDto folderPDto)
        {
            return null;
        }

        public StatusPDto ZipAndUpload(RbxFtpCredentialsPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Returns at once without waiting, so a caller cannot assume the file exists afterwards.
        /// </summary>
        public StatusPDto WaitForMySqlFileCreation(FileFolderPDto inputPDto)
        {
            return null;
        }

        public StatusPDto RecurseCopyFolder(FileFolderPDto inputPDto)
        {
            return null;
        }

        public RbxCopyWebspacePDto BackupWebspace(RbxWebspacePDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// No drive letter is picked, so callers must handle a null result rather than a letter.
        /// </summary>
        public AvaiableDriveLetterPDto FindNextAvailableDriveLetter()
        {
            return null;
        }

        public StatusPDto BackupDns(FileFolderPDto inputPDto)
        {
            return null;
        }

        public TempPathPDto GetTempPath()
        {
            return null;
        }

        public RbxBackupFoldersPDto CreateBackupFolders(RbxBackupFoldersPDto inputPDto)
        {
            return null;
        }

        public RbxDirectoryInfoPDto GetDirectoryInfo(FileFolderPDto inputPDto)
        {
            return null;
        }

        public StatusPDto CopyDnsFile(FileFolderPDto inputPDto)
        {
            return null;
        }

        public RbxRestoreServerPDto CheckRbxBackupExistance(RbxBackupExistencePDto input)
        {
            return null;
        }

        /// <summary>
        /// No connection is attempted, so a null result says nothing about whether the share is
        /// reachable.
        /// </summary>
        public StatusPDto CheckUncConnectivity(UncConnectivityPDto input)
        {
            return null;
        }

        /// <summary>
        /// No connection is attempted, so a null result says nothing about whether the FTP server
        /// is reachable.
        /// </summary>
        public StatusPDto CheckFtpConnectivity(FtpConnectivityPDto input)
        {
            return null;
        }

        /// <summary>
        /// No backups are removed, whatever the purge settings say.
        /// </summary>
        public StatusPDto PurgeBackups(PurgeBackupPDto input)
        {
            return null;
        }


        public TempPathPDto GetOldWebspacePath(string backupFilePath)
        {
            return null;
        }

        public RbxXmlPDto GetRbxXmlData(string serverBackupPath, string backupType)
        {
            return null;
        }

        public StatusPDto RemoveWebspaceExtraFiles(RbxWebspacePDto inputPDto)
        {
            return null;
        }

        public RbxErrorsPDto RbxBackupDnsServer(RbxDnsZonesPDto input)
        {
            return null;
        }

        public XmlFileDataPDto ReadXmlFile(string fiePath)
        {
            return null;
        }

        public StatusPDto DeleteFiles(FilesPDto pDto)
        {
            return null;
        }

        /// <summary>
        /// The path is never read, and nothing is moved or deleted.
        /// </summary>
        public StatusPDto MoveToRecycleBin(string path)
        {
            return null;
        }
    }
}
