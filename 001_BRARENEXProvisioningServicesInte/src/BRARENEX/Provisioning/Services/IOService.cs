/*
 * Exposes the provisioning service's file, folder, backup, bandwidth and credential operations by
 * passing each call, with its argument unchanged, to one of five worker objects and returning that
 * worker's result as is. The class adds no checks, translation or error handling of its own, so
 * whatever a worker returns or throws reaches the caller directly. The five workers are created
 * once per service instance and reused by every call on it, so any state they keep lasts as long
 * as that instance. This class itself imposes no order on calls.
 */
using System.IO;
using BRARENEX.Worker.Databases;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using System.Management;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Worker.IO;
using BRARENEX.Worker.IO.Files;
using BRARENEX.Worker.IO.Folders;
using BRARENEX.Worker.IO.Configuration;
using BRARENEX.Worker.IO.Security;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Worker.Dns;
using BRARENEX.Provisioning.Services.Interfaces;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// The file and folder job: each member hands the work to the IO worker (021) and returns its
    /// outcome in the status fields (ErrorCode null on success; ErrorCode and ErrorDesc on failure).
    /// </summary>
    public class IOService : IIOService
    {
        /// <summary>
        /// Besides the File region, _files handles GetFileSize, which sits in the Folder region. It
        /// also handles the save and write calls, GetFileInfo, ZipAndUpload,
        /// WaitForMySqlFileCreation, DeleteFiles and MoveToRecycleBin.
        /// </summary>
        private readonly FileManager _files = new FileManager();
        /// <summary>
        /// Besides the Folder region, _folders handles GetFolderFiles, RecurseCopyFolder,
        /// FindNextAvailableDriveLetter, GetTempPath and GetDirectoryInfo.
        /// </summary>
        private readonly FolderManager _folders = new FolderManager();
        /// <summary>
        /// _backup handles every backup, DNS-copy, purge and RBX XML call below, eleven methods in
        /// all.
        /// </summary>
        private readonly BackupManager _backup = new BackupManager();
        /// <summary>
        /// Used by ParseForUsedBandwidth and nothing else.
        /// </summary>
        private readonly BandwidthReports _bandwidth = new BandwidthReports();
        /// <summary>
        /// Handles the three connectivity and credential checks: provisioning credentials, UNC and
        /// FTP.
        /// </summary>
        private readonly AccessCheck _access = new AccessCheck();

        #region File

        public StatusPDto CreateFile(FileFolderPDto fileFolderP)
        {
            return _files.CreateFile(fileFolderP);
        }

        public StatusPDto RenameFile(FileFolderPDto fileFolderP)
        {
            return _files.RenameFile(fileFolderP);
        }

        public StatusPDto DeleteFile(FileFolderPDto fileFolderP)
        {
            return _files.DeleteFile(fileFolderP);
        }

        public StatusPDto ZipFiles(FilesZipPDto fileZipPdto)
        {
            return _files.ZipFiles(fileZipPdto);
        }

        public StatusPDto UnzipFile(FileFolderPDto folderPDto)
        {
            return _files.UnzipFile(folderPDto);
        }

        /// <summary>
        /// Unlike most members, this returns the file data as a FileFolderPDto rather than a
        /// StatusPDto, so callers read the outcome from that object.
        /// </summary>
        public FileFolderPDto GetFileContent(FileContentInputPDto folderPDto)
        {
            return _files.GetFileContent(folderPDto);
        }

        public StatusPDto SendFileToServer(FileTransferPDto folderPDto)
        {
            return _files.SendFileToServer(folderPDto);
        }

        public StatusPDto CopyFile(FileFolderPDto filePDto)
        {
            return _files.CopyFile(filePDto);
        }

        /// <summary>
        /// Returns a StatusPDto, not a Task, so the caller gets nothing to await here. The result
        /// is exactly what FileManager.CopyFileASync returns.
        /// </summary>
        public StatusPDto CopyFileASync(FileFolderPDto filePDto)
        {
            return _files.CopyFileASync(filePDto);
        }

        #endregion File

        #region Folder

        public StatusPDto CreateFolder(FileFolderPDto folderPDto)
        {
            return _folders.CreateFolder(folderPDto);
        }

        public StatusPDto RenameFolder(FileFolderPDto folderPDto)
        {
            return _folders.RenameFolder(folderPDto);
        }


        public StatusPDto DeleteFolder(FileFolderPDto folderPDto)
        {
            return _folders.DeleteFolder(folderPDto);
        }

        public StatusPDto ZipFolder(FolderZipPDto fileZipPdto)
        {
            return _folders.ZipFolder(fileZipPdto);
        }

        /// <summary>
        /// Both tree queries return a FileFoldersPDto collection shape rather than a plain status.
        /// </summary>
        public FileFoldersPDto GetSubFoldersStructure(FileFolderPDto folderPDto)
        {
            return _folders.GetSubFoldersStructure(folderPDto);
        }

        public FileFoldersPDto GetRootFolders(FileFolderSearchPDto fileFolderPDto)
        {
            return _folders.GetRootFolders(fileFolderPDto);
        }

        public FileFolderDetailsPDto GetFolderSize(FileFolderPDto fileFolderPDto)
        {
            return _folders.GetFolderSize(fileFolderPDto);
        }

        /// <summary>
        /// Placed in the Folder region, but it goes to _files, not _folders. Moving it to the other
        /// manager changes which instance answers.
        /// </summary>
        public FileFolderDetailsPDto GetFileSize(FileFolderPDto fileFolderPDto)
        {
            return _files.GetFileSize(fileFolderPDto);
        }

        /// <summary>
        /// Takes a FileFolderPDto that may name a file or a folder, yet it is always answered by
        /// _folders.
        /// </summary>
        public StatusPDto CheckExistance(FileFolderPDto fileFolderPDto)
        {
            return _folders.CheckExistance(fileFolderPDto);
        }

        public StatusPDto CopyFolder(FileFolderPDto folderPDto)
        {
            return _folders.CopyFolder(folderPDto);
        }

        public StatusPDto MoveFolderContent(FileFolderPDto folderPDto)
        {
            return _folders.MoveFolderContent(folderPDto);
        }

        public StatusPDto DeleteFolderContents(FileFolderPDto folderPDto)
        {
            return _folders.DeleteFolderContents(folderPDto);
        }

        #endregion Folder

        public StatusPDto SaveDataToFile(FileFolderPDto filePDto)
        {
            return _files.SaveDataToFile(filePDto);
        }

        public StatusPDto SaveBinaryDataToFile(FileFolderPDto filePDto)
        {
            return _files.SaveBinaryDataToFile(filePDto);
        }

        /// <summary>
        /// The only route to the bandwidth worker: the settings object goes straight through and a
        /// usage-record list comes back.
        /// </summary>
        public VpsBandwidthUsageReocordsListPDto ParseForUsedBandwidth(VirtualizationServerBandwidthSettingsPDto bandwidthSettingsPDto)
        {
            return _bandwidth.ParseForUsedBandwidth(bandwidthSettingsPDto);
        }

        /// <summary>
        /// Takes no arguments, so nothing from the caller shapes this check.
        /// </summary>
        public StatusPDto CheckProvisioningCredentials()
        {
            return _access.CheckProvisioningCredentials();
        }

        public StatusPDto WriteTextToFile(FileWritePDto inputPDto)
        {
            return _files.WriteTextToFile(inputPDto);
        }

        public FilesPDto GetFolderFiles(FileFolderPDto folderPDto)
        {
            return _folders.GetFolderFiles(folderPDto);
        }

        public FileInfoPDto GetFileInfo(FileFolderPDto folderPDto)
        {
            return _files.GetFileInfo(folderPDto);
        }

        /// <summary>
        /// Takes FTP credentials rather than a path object, and it is answered by _files, not by
        /// the backup or access workers.
        /// </summary>
        public StatusPDto ZipAndUpload(RbxFtpCredentialsPDto inputPDto)
        {
            return _files.ZipAndUpload(inputPDto);
        }

        public StatusPDto WaitForMySqlFileCreation(FileFolderPDto inputPDto)
        {
            return _files.WaitForMySqlFileCreation(inputPDto);
        }

        public StatusPDto RecurseCopyFolder(FileFolderPDto inputPDto)
        {
            return _folders.RecurseCopyFolder(inputPDto);
        }

        public RbxCopyWebspacePDto BackupWebspace(RbxWebspacePDto inputPDto)
        {
            return _backup.BackupWebspace(inputPDto);
        }

        /// <summary>
        /// Parameterless like GetTempPath, so the answer comes from the folder worker alone.
        /// </summary>
        public AvaiableDriveLetterPDto FindNextAvailableDriveLetter()
        {
            return _folders.FindNextAvailableDriveLetter();
        }

        public StatusPDto BackupDns(FileFolderPDto inputPDto)
        {
            return _backup.BackupDns(inputPDto);
        }

        public TempPathPDto GetTempPath()
        {
            return _folders.GetTempPath();
        }

        public RbxBackupFoldersPDto CreateBackupFolders(RbxBackupFoldersPDto inputPDto)
        {
            return _backup.CreateBackupFolders(inputPDto);
        }

        public RbxDirectoryInfoPDto GetDirectoryInfo(FileFolderPDto inputPDto)
        {
            return _folders.GetDirectoryInfo(inputPDto);
        }

        public StatusPDto CopyDnsFile(FileFolderPDto inputPDto)
        {
            return _backup.CopyDnsFile(inputPDto);
        }

        public RbxRestoreServerPDto CheckRbxBackupExistance(RbxBackupExistencePDto input)
        {
            return _backup.CheckRbxBackupExistance(input);
        }

        public StatusPDto CheckUncConnectivity(UncConnectivityPDto input)
        {
            return _access.CheckUncConnectivity(input);
        }

        public StatusPDto CheckFtpConnectivity(FtpConnectivityPDto input)
        {
            return _access.CheckFtpConnectivity(input);
        }

        public StatusPDto PurgeBackups(PurgeBackupPDto input)
        {
            return _backup.PurgeBackups(input);
        }


        /// <summary>
        /// The backup path string is passed through with no null or empty check here, so any such
        /// handling happens in BackupManager.
        /// </summary>
        public TempPathPDto GetOldWebspacePath(string backupFilePath)
        {
            return _backup.GetOldWebspacePath(backupFilePath);
        }

        /// <summary>
        /// Both strings go through untouched. The backupType value is interpreted only by
        /// BackupManager.
        /// </summary>
        public RbxXmlPDto GetRbxXmlData(string serverBackupPath, string backupType)
        {
            return _backup.GetRbxXmlData(serverBackupPath, backupType);
        }

        public StatusPDto RemoveWebspaceExtraFiles(RbxWebspacePDto inputPDto)
        {
            return _backup.RemoveWebspaceExtraFiles(inputPDto);
        }

        public RbxErrorsPDto RbxBackupDnsServer(RbxDnsZonesPDto input)
        {
            return _backup.RbxBackupDnsServer(input);
        }

        /// <summary>
        /// Like the other string-taking members, it does no validation before forwarding the path.
        /// </summary>
        public XmlFileDataPDto ReadXmlFile(string fiePath)
        {
            return _backup.ReadXmlFile(fiePath);
        }

        /// <summary>
        /// Takes a FilesPDto batch rather than a single FileFolderPDto. Any per-file outcome is
        /// folded into the one StatusPDto that FileManager returns.
        /// </summary>
        public StatusPDto DeleteFiles(FilesPDto pDto)
        {
            return _files.DeleteFiles(pDto);
        }

        /// <summary>
        /// The raw path string is forwarded unchecked, and the result is FileManager's status as
        /// returned.
        /// </summary>
        public StatusPDto MoveToRecycleBin(string path)
        {
            return _files.MoveToRecycleBin(path);
        }
    }
}
