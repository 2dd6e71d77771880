/*
 * Tests for the file, folder, backup and FTP operations of IOService. Most tests call it in
 * process on folders under a temporary directory that is unique to each test instance. The FTP
 * tests connect to a local FTP server on port 2121 and then check the uploaded files directly
 * under that account's home folder. The two static helpers, Tree and List, build file trees and
 * compare them. The SOAP test class at the end reuses those helpers against the running program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Provisioning.Services;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The file and folder job (IOService). FTP work runs against the vsftpd of .ci/services/20-vsftpd.sh.
    /// </summary>
    public class IOTests : IDisposable
    {
        /// <summary>
        /// FtpHome is the FTP account's home directory on the local file system, so tests can check
        /// uploads there and delete them without using FTP. FtpServer keeps host and port in one
        /// string because PurgeBackups takes them that way, while the other FTP DTOs take Server
        /// and Port separately.
        /// </summary>
        internal const string FtpServer = "127.0.0.1:2121", FtpUser = "hcbackup", FtpPassword = "hcbackup-pw", FtpHome = "/home/hcbackup";
        private readonly IOService _io = new IOService();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder name and
        /// Dispose removes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "iotest-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Some tests never create the folder, so Dispose checks that it exists before deleting
            // it.
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        /// <summary>Writes the files (relative path = content) under root.</summary>
        internal static string Tree(string root, params string[] files)
        {
            // Each file's content is its own relative path. The SOAP test relies on this when it
            // compares unzipped content to "sub/deep/c.txt".
            foreach (var f in files)
            {
                // Parent folders are created first, so nested names such as "sub/deep/c.txt" need
                // no separate setup.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, f)));
                File.WriteAllText(Path.Combine(root, f), f);
            }
            return root;
        }

        /// <summary>
        /// Paths are returned relative to root, sorted, and without the leading separator
        /// (root.Length + 1). A missing root gives an empty array, so a missing folder can be
        /// compared instead of throwing.
        /// </summary>
        internal static string[] List(string root) => Directory.Exists(root)
            ? Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(f => f.Substring(root.Length + 1)).OrderBy(f => f).ToArray()
            : new string[0];

        [Fact]
        public void CopyAndMoveNestedFolders()
        {
            var src = Tree(Path.Combine(_dir, "src"), "a.txt", "sub/b.txt", "sub/deep/c.txt");
            Assert.True(_io.RecurseCopyFolder(new FileFolderPDto { SourcePath = src, DestinationPath = Path.Combine(_dir, "all") }).IsSuccess);
            Assert.Equal(List(src), List(Path.Combine(_dir, "all")));
            Assert.True(_io.CopyFolder(new FileFolderPDto { SourcePath = src, DestinationPath = Path.Combine(_dir, "top") }).IsSuccess);
            Assert.Equal(new[] { "a.txt" }, List(Path.Combine(_dir, "top")));
            // The move runs after both copies, so "all" still serves as the record of the full
            // tree when checking what arrived in "moved".
            Assert.True(_io.MoveFolderContent(new FileFolderPDto { SourcePath = src, DestinationPath = Path.Combine(_dir, "moved") }).IsSuccess);
            Assert.Equal(List(Path.Combine(_dir, "all")), List(Path.Combine(_dir, "moved")));
            Assert.True(Directory.Exists(src));
            // The move empties the source but keeps the source folder itself.
            Assert.Empty(Directory.GetFileSystemEntries(src));
        }

        [Fact]
        public void WebspaceBackupFiltersAndOldPath()
        {
            var site = Tree(Path.Combine(_dir, "www", "site1"), "index.html", "error.log", "logs/x.LOG", "app/data.bak", "app/page.php", "t.tmp");
            // For the Web role the backup folder is bk/<HcBackupDirectory><today as
            // yyyy-MM-dd>/web, as the next assertion spells out.
            var folders = _io.CreateBackupFolders(new RbxBackupFoldersPDto { BackuPath = Path.Combine(_dir, "bk"), RoleName = ServerRoles.Web });
            Assert.True(folders.IsSuccess);
            Assert.Equal(Path.Combine(_dir, "bk", Rbx.HcBackupDirectory + DateTime.Now.ToString("yyyy-MM-dd"), "web"), folders.NewPath);
            // With FilterExcept in force (SkipFilesFilter false), error.log, logs/x.LOG,
            // app/data.bak and t.tmp are left out. The upper-case x.LOG shows the match ignores
            // case. Only app/page.php and index.html remain.
            var filtered = _io.BackupWebspace(new RbxWebspacePDto { BackupType = Rbx.BackupTypeLocal, WebRootPath = site, FolderPath = folders.NewPath, FileFilter = Rbx.FilterExcept, SkipFilesFilter = false });
            Assert.True(filtered.IsSuccess && filtered.CopyFolderCompleted);
            // The copy sits at the backup folder followed by the site's full absolute path, so the
            // web root path is repeated beneath it.
            var copy = folders.NewPath + site;
            Assert.Equal(new[] { "app/page.php", "index.html" }, List(copy));
            // GetOldWebspacePath maps a file inside the backup copy back to its live location. A
            // path that is not inside a backup copy, as in the next line, is reported as a
            // failure.
            Assert.Equal(site + "/app/page.php", _io.GetOldWebspacePath(copy + "/app/page.php").TempPath);
            Assert.False(_io.GetOldWebspacePath(site + "/index.html").IsSuccess);

            // SkipFilesFilter (the default) copies everything; a custom list skips only its own patterns.
            _io.BackupWebspace(new RbxWebspacePDto { BackupType = Rbx.BackupTypeLocal, WebRootPath = site, FolderPath = Path.Combine(_dir, "all"), FileFilter = Rbx.FilterExcept });
            // Without the SkipFilesFilter flag every file, including logs and temp files, is
            // copied.
            Assert.Equal(List(site), List(Path.Combine(_dir, "all") + site));
            // The custom filter is semicolon-separated. It deletes app/page.php and t.tmp from the
            // live site and leaves every other file in place.
            Assert.True(_io.RemoveWebspaceExtraFiles(new RbxWebspacePDto { WebRootPath = site, FileFilter = "*.php;t.*", SkipFilesFilter = false }).IsSuccess);
            Assert.Equal(new[] { "app/data.bak", "error.log", "index.html", "logs/x.LOG" }, List(site));
        }

        [Fact]
        public void PurgeKeepsBackupsNewerThanPurgeDays()
        {
            string Day(int ago) => Rbx.HcBackupDirectory + DateTime.Today.AddDays(-ago).ToString("yyyy-MM-dd");
            // Backups dated 10, 3 and 2 days ago sit next to "HCBackup-other" and "keep", whose
            // names carry no date.
            var bk = Tree(Path.Combine(_dir, "bk"), Day(10) + "/web/a", Day(3) + "/web/a", Day(2) + "/dns/a", "HCBackup-other/a", "keep/a");
            var purge = _io.PurgeBackups(new PurgeBackupPDto { BackupType = Rbx.BackupTypeLocal, BackupPath = bk, PurgeDays = 2 });
            Assert.True(purge.IsSuccess);
            // With PurgeDays 2, the 10-day and 3-day folders are removed (Count 2). The 2-day
            // folder and the two undated folders survive.
            Assert.Equal(2, purge.Count);
            Assert.Equal(new[] { Day(2), "HCBackup-other", "keep" }, Directory.GetDirectories(bk).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void FtpUploadAndPurge()
        {
            // A unique remote folder keeps parallel or repeated runs apart on the shared FTP
            // account.
            var remote = "iotest-" + Guid.NewGuid().ToString("N");
            try
            {
                var site = Tree(Path.Combine(_dir, "site1"), "index.html", "a.log");
                var old = Rbx.HcBackupDirectory + DateTime.Today.AddDays(-9).ToString("yyyy-MM-dd");
                var today = Rbx.HcBackupDirectory + DateTime.Today.ToString("yyyy-MM-dd");
                // An FTP backup zips the site into site1.zip under the given remote folder. Here
                // it is placed under a folder dated nine days ago so the later purge has something
                // to remove.
                Assert.True(_io.BackupWebspace(new RbxWebspacePDto { BackupType = Rbx.BackupTypeFtp, WebRootPath = site, FolderPath = remote + "/" + old + "/web",
                    Server = "127.0.0.1", Port = 2121, UserName = FtpUser, Password = FtpPassword, FileFilter = Rbx.FilterExcept, SkipFilesFilter = false }).IsSuccess);
                // The zip is read straight from the FTP home on disk. With the filter applied,
                // a.log is excluded and only index.html is stored.
                var zip = Path.Combine(FtpHome, remote, old, "web", "site1.zip");
                using (var archive = System.IO.Compression.ZipFile.OpenRead(zip))
                    Assert.Equal(new[] { "index.html" }, archive.Entries.Select(e => e.FullName).ToArray());
                // The second backup goes under today's folder and uses no filter.
                Assert.True(_io.BackupWebspace(new RbxWebspacePDto { BackupType = Rbx.BackupTypeFtp, WebRootPath = site, FolderPath = remote + "/" + today + "/web",
                    Server = "127.0.0.1", Port = 2121, UserName = FtpUser, Password = FtpPassword }).IsSuccess);
                // ZipAndUpload zips the whole test folder and uploads it to the FTP root as
                // <folder name>.zip.
                Assert.True(_io.ZipAndUpload(new RbxFtpCredentialsPDto { FolderPath = _dir, Server = "127.0.0.1", Port = 2121, UserName = FtpUser, Password = FtpPassword }).IsSuccess);
                Assert.True(File.Exists(Path.Combine(FtpHome, Path.GetFileName(_dir) + ".zip")));

                // With PurgeDays 5, the folder dated nine days ago is removed and today's folder
                // is kept.
                var purge = _io.PurgeBackups(new PurgeBackupPDto { BackupType = Rbx.BackupTypeFtp, BackupPath = remote, PurgeDays = 5, FtpServer = FtpServer, FtpUserName = FtpUser, FtpUserPassword = FtpPassword });
                Assert.True(purge.IsSuccess, purge.ErrorDesc);
                Assert.Equal(new[] { today }, Directory.GetDirectories(Path.Combine(FtpHome, remote)).Select(Path.GetFileName).ToArray());
                // With a wrong password, PurgeBackups passes the FTP server's reply code for a
                // failed login, 530, through as its ErrorCode.
                Assert.Equal("530", _io.PurgeBackups(new PurgeBackupPDto { BackupType = Rbx.BackupTypeFtp, BackupPath = remote, FtpServer = FtpServer, FtpUserName = FtpUser, FtpUserPassword = "wrong" }).ErrorCode);
            }
            finally
            {
                if (Directory.Exists(Path.Combine(FtpHome, remote))) Directory.Delete(Path.Combine(FtpHome, remote), true);
                // File.Delete does not throw when the file is absent, so this cleanup also runs
                // after an early failure.
                File.Delete(Path.Combine(FtpHome, Path.GetFileName(_dir) + ".zip"));
            }
        }

        [Fact]
        public void DnsZonesReportEachMissingZone()
        {
            // The zone files are found whether they are stored as "<zone>.zone" or under the bare
            // zone name.
            var named = Tree(Path.Combine(_dir, "named"), "a.com.zone", "b.com");
            var result = _io.RbxBackupDnsServer(new RbxDnsZonesPDto { DnsPath = named, BackupPath = Path.Combine(_dir, "bk", "dns"),
                ZonesList = new[] { "a.com", "b.com", "missing.com" }.Select(z => new RbxDnsZonePDto { DnsZoneName = z }).ToList() });
            // One missing zone makes the whole result fail. Yet the zones that were found are
            // still copied and dns.xml is still written, as the next lines check.
            Assert.False(result.IsSuccess);
            Assert.Equal("missing.com", Assert.Single(result.ErrorsList).ObjectName);
            Assert.Equal(new[] { "a.com.zone", "b.com", "dns.xml" }, List(Path.Combine(_dir, "bk", "dns")));
            Assert.True(result.FileCreated);
            // GetRbxXmlData reads the "dns" XML from the backup root, and that data still names
            // the missing zone.
            Assert.Contains("missing.com", _io.GetRbxXmlData(Path.Combine(_dir, "bk"), "dns").RbxXmlData);
        }

        [Fact]
        public void BandwidthReportSumsPerMachineAndDate()
        {
            // The loop climbs upward from the test binary folder until it reaches a parent that
            // contains "stubs", where the bandwidth parser script lives.
            var stub = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stub, "stubs"))) stub = Path.GetDirectoryName(stub.TrimEnd('/'));
            var logs = Directory.CreateDirectory(Path.Combine(_dir, "logs")).FullName;
            // Each log line holds a date, a time, a machine, an input value and an output value.
            File.WriteAllText(Path.Combine(logs, "1.log"), "2026-12-01 10:00:00 vm1 100 200\n2026-12-01 11:00:00 vm1 5 5\n2026-12-02 01:00:00 vm2 7 8\n");
            var settings = new VirtualizationServerBandwidthSettingsPDto { BandwidthParserPath = Path.Combine(stub, "stubs", "BandwidthParser", "bwparser.sh"),
                BandwidthLogFolder = logs, BandwidthReportFolder = Path.Combine(_dir, "reports") };
            var result = _io.ParseForUsedBandwidth(settings);
            Assert.True(result.IsSuccess, result.ErrorDesc);
            // The results are summed per machine and date. For vm1 on the first date, input is 100
            // + 5 = 105 and output is 200 + 5 = 205, so the total is 310. vm2 has a single line: 7
            // + 8 = 15.
            Assert.Equal(new[] { "vm1 2026-12-01 105 205 310", "vm2 2026-12-02 7 8 15" },
                result.VpsBandwidthRecords.Select(r => $"{r.MachineName} {r.Date} {r.InputTraffic} {r.OutputTraffic} {r.TotalTraffic}").ToArray());
            settings.BandwidthLogFolder = Path.Combine(_dir, "none");
            // Pointing the log folder at a path that does not exist makes parsing fail.
            Assert.False(_io.ParseForUsedBandwidth(settings).IsSuccess);
        }

        [Fact]
        public void MissingPathsGiveErrorStatus()
        {
            var missing = Path.Combine(_dir, "missing");
            // This test writes nothing else, so it creates the folder here for the existence and
            // connectivity checks.
            Directory.CreateDirectory(_dir);
            Assert.Equal("FileNotFoundException", _io.DeleteFile(new FileFolderPDto { SourcePath = missing }).ErrorCode);
            Assert.Equal("FileNotFoundException", _io.GetFileContent(new FileContentInputPDto { FilePath = missing, BytesToRead = 4 }).ErrorCode);
            // FileFolderType 2 accepts an existing folder, and type 1 rejects the same folder.
            Assert.False(_io.CheckExistance(new FileFolderPDto { SourcePath = missing, FileFolderType = 2 }).IsSuccess);
            Assert.True(_io.CheckExistance(new FileFolderPDto { SourcePath = _dir, FileFolderType = 2 }).IsSuccess);
            Assert.False(_io.CheckExistance(new FileFolderPDto { SourcePath = _dir, FileFolderType = 1 }).IsSuccess);
            Assert.False(_io.CheckUncConnectivity(new UncConnectivityPDto { UncPath = missing }).IsSuccess);
            // A plain local folder path passes the connectivity check.
            Assert.True(_io.CheckUncConnectivity(new UncConnectivityPDto { UncPath = _dir }).IsSuccess);
        }
    }
}

namespace BRARENEX.Tests
{
    using BRARENEX.Provisioning.Services.Interfaces;

    /// <summary>The file and folder job over SOAP on the running program.</summary>
    [Collection("program")]
    public class IOServiceSoapTests
    {
        private readonly ProgramFixture _fx;

        /// <summary>
        /// xUnit passes in the shared "program" fixture, and this class opens its service client
        /// from it.
        /// </summary>
        public IOServiceSoapTests(ProgramFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void ZipUnzipRangeAndFtpCheckOverSoap()
        {
            // The IOService client goes over SOAP to the running program. Because the program runs
            // on the same machine, the test can inspect the program's file results with local file
            // APIs.
            var io = _fx.Host.Open<IIOService>("IOService");
            var dir = Path.Combine(Path.GetTempPath(), "iosoap-" + Guid.NewGuid().ToString("N"));
            try
            {
                var src = IOTests.Tree(Path.Combine(dir, "src"), "a.txt", "sub/b.txt", "sub/deep/c.txt");
                // An empty folder is added so the test can check that it survives the round trip
                // through the zip.
                Assert.True(io.CreateFolder(new FileFolderPDto { SourcePath = Path.Combine(src, "empty") }).IsSuccess);
                var zip = Path.Combine(dir, "src.zip");
                Assert.True(io.ZipFolder(new FolderZipPDto { Folders = new List<string> { src }, ZipFilePath = zip }).IsSuccess);
                Assert.True(io.UnzipFile(new FileFolderPDto { SourcePath = zip, DestinationPath = Path.Combine(dir, "out") }).IsSuccess);
                Assert.Equal(IOTests.List(src), IOTests.List(Path.Combine(dir, "out")));
                Assert.Equal("sub/deep/c.txt", File.ReadAllText(Path.Combine(dir, "out", "sub", "deep", "c.txt")));
                Assert.True(Directory.Exists(Path.Combine(dir, "out", "empty")));

                // "sub/deep/c.txt" is 14 characters long. Starting at index 9 and asking for up to
                // 100 bytes returns the remaining 5 characters, "c.txt", and FileSize reports the
                // full 14.
                var end = io.GetFileContent(new FileContentInputPDto { FilePath = Path.Combine(src, "sub", "deep", "c.txt"), StartIndex = 9, BytesToRead = 100 });
                Assert.True(end.IsSuccess);
                Assert.Equal("c.txt", end.FileContent);
                Assert.Equal(14, end.FileSize);
                Assert.Equal("DirectoryNotFoundException", io.DeleteFolder(new FileFolderPDto { SourcePath = Path.Combine(dir, "missing") }).ErrorCode);

                // FtpPort is a string in this DTO, unlike the integer Port used elsewhere.
                var ftp = new FtpConnectivityPDto { FtpServer = "127.0.0.1", FtpPort = "2121", UserName = IOTests.FtpUser, UserPassword = IOTests.FtpPassword };
                Assert.True(io.CheckFtpConnectivity(ftp).IsSuccess);
                ftp.UserPassword = "wrong";
                Assert.Equal("530", io.CheckFtpConnectivity(ftp).ErrorCode);
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
