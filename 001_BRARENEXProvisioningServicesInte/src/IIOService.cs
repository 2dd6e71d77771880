using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;

namespace BRARENEX.Provisioning.Services.Interfaces

{

    #region File Operations related

    /// <summary>
    /// Contract for file, folder, zip, copy and backup work on the provisioning server; every path
    /// arrives from a remote caller inside a DTO. Several members share FileFolderPDto, so which of
    /// its properties are read depends on the operation.
    /// </summary>
    [ServiceContract()]
    public interface IIOService
    {
        #region FileProperties

        /// <summary>
        /// This method is used to Rename given file name.
        /// </summary>
        /// <param name="fileFolderP">
        /// The fileFolderP should include:
        /// Source failpath
        /// socurc filename
        /// </param>
        [OperationContract]
        StatusPDto RenameFile(FileFolderPDto fileFolderP);

        /// <summary>
        /// Takes the same FileFolderPDto as RenameFile, so callers fill the source and target in
        /// the same way, but here the path names a folder.
        /// </summary>
        [OperationContract]
        StatusPDto RenameFolder(FileFolderPDto folderPDto);

        /// <summary>
        /// this method is to Delete given file name.
        /// </summary>
        /// <param name="fileFolderP">
        /// fileFolderP should include
        /// File Path needs to be deleted
        /// </param>
        [OperationContract]
        StatusPDto DeleteFile(FileFolderPDto fileFolderP);


        /// <summary>
        /// Counterpart of DeleteFile for folders; it shares the input type, so the path in the DTO
        /// is what decides the target.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteFolder(FileFolderPDto folderPDto);
        /// <summary>
        /// This method is used to Zip the files
        /// </summary>
        /// <param name="fileZipPdto">
        /// Files are to be added to a Zip Folder 
        /// which then get downloaded to customers workstation
        /// at the destinaton specified
        /// </param>
        [OperationContract]
        StatusPDto ZipFiles(FilesZipPDto fileZipPdto);


        /// <summary>
        /// This method is used to UnZip the files
        /// The Request should include:
        /// input folderpath to be unzipped
        /// Output path to which output should be written
        /// </summary>
        [OperationContract]
        StatusPDto UnzipFile(FileFolderPDto folderPDto);

        /// <summary>
        /// This method is used to load the contents from
        /// the file
        /// </summary>
        /// <param name="folderPDto">
        /// The Input parameter should include
        /// FilePath,startIndex,bytesToRead
        /// </param>
        /// <returns>
        /// start index and data from startindex
        /// Also the total file size is returned
        /// </returns>
        [OperationContract]
        FileFolderPDto GetFileContent(FileContentInputPDto folderPDto);

        /// <summary>
        /// This method is used to send file to the specified server
        /// which is specifed in path
        /// </summary>
        /// <param name="folderPDto">
        /// The input parameter should include
        /// Server input type should include
        /// Server Type, username, password,path
        /// FileName,filePath, start index, endidex, filesize
        /// </param>
        [OperationContract]
        StatusPDto SendFileToServer(FileTransferPDto folderPDto);
        #endregion FileProperties

        #region FolderProperties

        /// <summary>
        /// This method is used to Create a FIle at the specified Location;
        /// </summary>
        /// <param name="fileFolderP">
        /// Input Parameter should include
        /// Filepath
        /// </param>
        [OperationContract]
        StatusPDto CreateFile(FileFolderPDto fileFolderP);

        /// <summary>
        /// This method is used to Load all Folders and its sub folder structure
        /// including folders alone
        /// folders along with their files
        /// </summary>
        /// <param name="folderPDto">
        /// The Input Parameter should include
        /// Folder Path
        /// </param>
        /// <returns>
        /// All Sub folders and sub folder items
        /// </returns>
        [OperationContract]
        FileFoldersPDto GetSubFoldersStructure(FileFolderPDto folderPDto);

        /// <summary>
        /// This method is used to get all root folders
        /// </summary>
        /// <param name="fileFolderPDto">
        /// The input parameter should include
        /// Authentication type, username, password,serverip or root folder path
        /// </param>
        /// <returns>
        /// Root folders
        /// </returns>
        [OperationContract]
        FileFoldersPDto GetRootFolders(FileFolderSearchPDto fileFolderPDto);

        /// <summary>
        /// This method is use to get Folder Size
        /// </summary>
        /// <param name="fileFolderPDto">
        /// The input parameter should include
        /// Folderpath,file folder type should be 2
        /// file folder properties
        /// </param>
        /// <returns>
        /// Folder properties, includes size.
        /// </returns>
        [OperationContract]
        FileFolderDetailsPDto GetFolderSize(FileFolderPDto fileFolderPDto);

        /// <summary>
        /// This method is use to get Folder Size
        /// </summary>
        /// <param name="fileFolderPDto">
        /// The input parameter should include
        /// Folderpath,file folder type should be 1
        /// file folder properties
        /// </param>
        /// <returns>
        /// Folder properties, includes size.
        /// </returns>
        [OperationContract]
        FileFolderDetailsPDto GetFileSize(FileFolderPDto fileFolderPDto);

        /// <summary>
        /// This method is used to check if the folder
        /// or file exists at the specified location
        /// </summary>
        /// <param name="fileFolderPDto">
        /// Input Parameter should include
        /// file folder path
        /// file folder type,
        /// typ = 1 = for file checks fof file
        /// type = 2 = for folder
        /// type =3 = entire drive is checked
        /// </param>
        [OperationContract]
        StatusPDto CheckExistance(FileFolderPDto fileFolderPDto);

        /// <summary>
        /// to create a folder at the specified location
        /// </summary>
        /// <param name="folderPDto">
        /// The Input Parameter should include
        /// Folder Path
        /// </param>
        [OperationContract]
        StatusPDto CreateFolder(FileFolderPDto folderPDto);
        #endregion FolderProperties

        #region CopyFollder

        /// <summary>
        /// This method is used to copy file contents
        /// from remote server to local based on input type
        /// </summary>
        /// <param name="filePDto">
        /// Input parameter should include
        /// Source to server type,source username, password, remote server path,filename
        /// destination server type,destintion username, password, remote servwer path,filename
        /// </param>
        [OperationContract]
        StatusPDto CopyFile(FileFolderPDto filePDto);

        /// <summary>
        /// This method is used to save the incoming
        /// content into a file
        /// </summary>
        /// <param name="filePDto">
        /// Input parameter should include
        /// File contents
        /// destination path
        /// </param>
        [OperationContract]
        StatusPDto SaveDataToFile(FileFolderPDto filePDto);


        /// <summary>
        /// This method is to save binary data to file
        /// </summary>
        [OperationContract]
        StatusPDto SaveBinaryDataToFile(FileFolderPDto filePDto);

        /// <summary>
        /// Uses fully qualified type names because the VirtualizationIO and VirtualizationServer
        /// namespaces are not imported in this file; adding usings instead must not make other DTO
        /// names ambiguous.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO.VpsBandwidthUsageReocordsListPDto ParseForUsedBandwidth(BRARENEX.Common.Provisioning.Dtos.VirtualizationServer.VirtualizationServerBandwidthSettingsPDto bandwidthSettingsPDto);
        #endregion CopyFollder

        #region

        /// <summary>
        /// Checks login to Provisioning server
        /// </summary>
        [OperationContract]
        StatusPDto CheckProvisioningCredentials();

        /// <summary>
        /// This method is used to copy file contents
        /// from source folder to destination folder
        /// </summary>
        /// <param name="folderPDto">
        /// Input parameter should include
        /// source folder path, destination folder path
        /// </param>
        [OperationContract]
        StatusPDto CopyFolder(FileFolderPDto folderPDto);

        /// <summary>
        /// This method is used to Zip the folders
        /// </summary>
        /// <param name="fileZipPdto">
        /// Folders are to be added to a Zip Folder 
        /// which then get downloaded to customers workstation
        /// at the destinaton specified
        /// </param>
        [OperationContract]
        StatusPDto ZipFolder(FolderZipPDto fileZipPdto);

        /// <summary>
        /// Writes text described by FileWritePDto, which is a separate input type from the
        /// FileFolderPDto used by SaveDataToFile.
        /// </summary>
        [OperationContract]
        StatusPDto WriteTextToFile(FileWritePDto inputPDto);

        /// <summary>
        /// Lists the files of the folder given in the DTO and returns them as FilesPDto, the same
        /// type DeleteFiles accepts, so a listing can be passed back for deletion.
        /// </summary>
        [OperationContract]
        FilesPDto GetFolderFiles(FileFolderPDto folderPDto);

        /// <summary>
        /// Returns details of a single file as FileInfoPDto, not the FileFolderDetailsPDto that
        /// GetFileSize returns.
        /// </summary>
        [OperationContract]
        FileInfoPDto GetFileInfo(FileFolderPDto folderPDto);

        /// <summary>
        /// Zips and uploads in one call; the FTP credentials travel inside the request DTO.
        /// </summary>
        [OperationContract]
        StatusPDto ZipAndUpload(RbxFtpCredentialsPDto inputPDto);

        /// <summary>
        /// Returns only after a wait, so the caller's timeout has to cover the time the file takes
        /// to appear.
        /// </summary>
        [OperationContract]
        StatusPDto WaitForMySqlFileCreation(FileFolderPDto inputPDto);

        /// <summary>
        /// Copies a folder recursively, as opposed to CopyFolder; both take FileFolderPDto, so the
        /// operation name is what selects the behaviour.
        /// </summary>
        [OperationContract]
        StatusPDto RecurseCopyFolder(FileFolderPDto inputPDto);

        #region Backup Procedure
        /// <summary>
        /// Backup steps follow; BackupWebspace returns an RbxCopyWebspacePDto describing the copy
        /// rather than a plain status.
        /// </summary>
        [OperationContract]
        RbxCopyWebspacePDto BackupWebspace(RbxWebspacePDto inputPDto);

        /// <summary>
        /// Takes no input; the drive letter returned is whatever is free on the server at the time
        /// of the call.
        /// </summary>
        [OperationContract]
        AvaiableDriveLetterPDto FindNextAvailableDriveLetter();

        /// <summary>
        /// Backs up DNS data using the paths in a FileFolderPDto; RbxBackupDnsServer is the
        /// zone-based variant.
        /// </summary>
        [OperationContract]
        StatusPDto BackupDns(FileFolderPDto inputPDto);

        /// <summary>
        /// Takes no input and returns the temporary path of the service's host.
        /// </summary>
        [OperationContract]
        TempPathPDto GetTempPath();

        /// <summary>
        /// Returns an RbxBackupFoldersPDto, the same type it accepts, so callers should use the
        /// returned object.
        /// </summary>
        [OperationContract]
        RbxBackupFoldersPDto CreateBackupFolders(RbxBackupFoldersPDto inputPDto);

        /// <summary>
        /// Returns RbxDirectoryInfoPDto for the path in the DTO.
        /// </summary>
        [OperationContract]
        RbxDirectoryInfoPDto GetDirectoryInfo(FileFolderPDto inputPDto);

        /// <summary>
        /// Copies a DNS file using the paths in a FileFolderPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CopyDnsFile(FileFolderPDto inputPDto);

        /// <summary>
        /// Checks whether a backup exists and returns restore server data rather than a bare flag.
        /// </summary>
        [OperationContract]
        RbxRestoreServerPDto CheckRbxBackupExistance(RbxBackupExistencePDto input);

        /// <summary>
        /// Checks whether a UNC share can be reached, so a backup target can be confirmed before it
        /// is used.
        /// </summary>
        [OperationContract]
        StatusPDto CheckUncConnectivity(UncConnectivityPDto input);

        /// <summary>
        /// Checks whether an FTP backup target can be reached, so it can be confirmed before it is
        /// used.
        /// </summary>
        [OperationContract]
        StatusPDto CheckFtpConnectivity(FtpConnectivityPDto input);

        /// <summary>
        /// Removes backups chosen by PurgeBackupPDto.
        /// </summary>
        [OperationContract]
        StatusPDto PurgeBackups(PurgeBackupPDto input);

        /// <summary>
        /// Derives a path from a webserver backup file path passed as a plain string, not a DTO.
        /// </summary>
        [OperationContract]
        TempPathPDto GetOldWebspacePath(string webserverBackupFilePath);

        /// <summary>
        /// Reads backup XML; backupType picks which data is returned, from the given backup path.
        /// </summary>
        [OperationContract]
        RbxXmlPDto GetRbxXmlData(string serverBackupPath, string backupType);

        /// <summary>
        /// Removes extra files from a webspace described by RbxWebspacePDto.
        /// </summary>
        [OperationContract]
        StatusPDto RemoveWebspaceExtraFiles(RbxWebspacePDto inputPDto);

        #endregion Backup Procedure

        /// <summary>
        /// Errors come back as an RbxErrorsPDto rather than a single status, so a partial DNS
        /// backup can be reported per zone.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Rbx.RbxErrorsPDto RbxBackupDnsServer(BRARENEX.Common.Provisioning.Dtos.Rbx.RbxDnsZonesPDto input);

        /// <summary>
        /// Reads the XML file at the given path and returns its data.
        /// </summary>
        [OperationContract]
        XmlFileDataPDto ReadXmlFile(string fiePath);

        /// <summary>
        /// Moves the contents of a folder instead of the folder itself.
        /// </summary>
        [OperationContract]
        StatusPDto MoveFolderContent(FileFolderPDto folderPDto);

        /// <summary>
        /// Clears what is inside the folder; the folder itself is the subject of DeleteFolder.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteFolderContents(FileFolderPDto folderPDto);

        /// <summary>
        /// Deletes the set of files listed in FilesPDto in one call.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteFiles(FilesPDto pDto);

        /// <summary>
        /// Takes a raw path string; sends it to the recycle bin instead of deleting it outright.
        /// </summary>
        [OperationContract]
        StatusPDto MoveToRecycleBin(string path);

        /// <summary>
        /// Copy variant that may return before the copy is done, so a success status need not mean
        /// the file is in place yet.
        /// </summary>
        [OperationContract]
        StatusPDto CopyFileASync(FileFolderPDto filePDto);

        #endregion CopyFollder
    }

    #endregion File Operations related
}
