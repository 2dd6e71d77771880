using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Worker.IO.Folders;

namespace BRARENEX.Worker.IO.Configuration
{
	/// <summary>
	/// Backup work (Rbx) of the IO job. A backup lives in &lt;backup path&gt;/HCBackup-&lt;yyyy-MM-dd&gt;/&lt;role&gt;
	/// (roles web, mail, database, dns); a webspace is copied there under its own full path, and each
	/// role's data file is &lt;role&gt;.xml in its role folder.
	/// </summary>
	public class BackupManager : IOBase
	{
		public const string DateFormat = "yyyy-MM-dd";

		public BackupManager()
		{
			_log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.IO);
		}

		/// <summary>Creates BackuPath/HCBackup-&lt;today&gt;/RoleName and returns it as NewPath.</summary>
		public RbxBackupFoldersPDto CreateBackupFolders(RbxBackupFoldersPDto input)
		{
			return Run("CreateBackupFolders", input, result =>
				result.NewPath = Directory.CreateDirectory(Path.Combine(input.BackuPath, Rbx.HcBackupDirectory + DateTime.Now.ToString(DateFormat), input.RoleName)).FullName);
		}

		/// <summary>
		/// The file filter: nothing is skipped when SkipFilesFilter is set or FileFilter is empty or None;
		/// EXCEPT and ALL skip Rbx.ExceptFiles; any other FileFilter is its own ';'-separated wildcard list.
		/// </summary>
		internal static Func<string, bool> Filter(RbxWebspacePDto input)
		{
			var filter = input.FileFilter;
			if (input.SkipFilesFilter || string.IsNullOrWhiteSpace(filter) || string.Equals(filter, Rbx.ExceptionFilterTypeNone, StringComparison.OrdinalIgnoreCase))
				return null;
			if (string.Equals(filter, Rbx.FilterExcept, StringComparison.OrdinalIgnoreCase) || string.Equals(filter, Rbx.ExceptionFilterTypeAll, StringComparison.OrdinalIgnoreCase))
				filter = Rbx.ExceptFiles;
			var patterns = filter.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(p => new Regex("^" + Regex.Escape(p.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase)).ToList();
			return name => patterns.Any(p => p.IsMatch(name));
		}

		/// <summary>
		/// Local or Unc: copies WebRootPath, less the filtered files, to FolderPath/&lt;WebRootPath without its
		/// root&gt;. Ftp: zips that copy and uploads it as FolderPath/&lt;webspace name&gt;.zip to Server:Port.
		/// </summary>
		public RbxCopyWebspacePDto BackupWebspace(RbxWebspacePDto input)
		{
			return Run("BackupWebspace", new RbxCopyWebspacePDto { CopyFolderCompleted = false }, result =>
			{
				var relative = input.WebRootPath.Substring(Path.GetPathRoot(input.WebRootPath).Length).Replace(":", "");
				if (!string.Equals(input.BackupType, Rbx.BackupTypeFtp, StringComparison.OrdinalIgnoreCase))
				{
					FolderManager.Copy(input.WebRootPath, Path.Combine(input.FolderPath, relative), true, Filter(input));
				}
				else
				{
					var stage = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
					try
					{
						FolderManager.Copy(input.WebRootPath, Path.Combine(stage, "site"), true, Filter(input));
						ZipFile.CreateFromDirectory(Path.Combine(stage, "site"), Path.Combine(stage, "site.zip"));
						var ftp = new FtpClient(input.Server, input.UserName, input.Password, input.Port);
						ftp.MakeFolders(input.FolderPath);
						using (var data = File.OpenRead(Path.Combine(stage, "site.zip")))
							ftp.Upload((input.FolderPath ?? "").TrimEnd('/') + "/" + Path.GetFileName(input.WebRootPath.TrimEnd('/', '\\')) + ".zip", data);
					}
					finally
					{
						if (Directory.Exists(stage)) Directory.Delete(stage, true);
					}
				}
				result.CopyFolderCompleted = true;
			});
		}

		/// <summary>Deletes the files under WebRootPath that the file filter matches; Count gives how many.</summary>
		public StatusPDto RemoveWebspaceExtraFiles(RbxWebspacePDto input)
		{
			return Run("RemoveWebspaceExtraFiles", new StatusPDto(), result =>
			{
				var skip = Filter(input);
				if (skip == null) return;
				foreach (var file in new DirectoryInfo(input.WebRootPath).GetFiles("*", SearchOption.AllDirectories).Where(f => skip(f.Name)))
				{
					file.Delete();
					result.Count++;
				}
			});
		}

		/// <summary>
		/// The original path of a file or folder in a webspace backup: the part after
		/// HCBackup-&lt;date&gt;/&lt;role&gt;, put back under the root ("/", or "X:\" when it starts with a
		/// one-letter folder on Windows).
		/// </summary>
		public TempPathPDto GetOldWebspacePath(string backupFilePath)
		{
			return Run("GetOldWebspacePath", new TempPathPDto(), result =>
			{
				var parts = (backupFilePath ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries).ToList();
				var at = parts.FindLastIndex(p => p.StartsWith(Rbx.HcBackupDirectory, StringComparison.OrdinalIgnoreCase));
				if (at < 0 || parts.Count <= at + 2) throw new ArgumentException("Not a path inside a webspace backup: " + backupFilePath);
				var rest = parts.Skip(at + 2).ToList();
				if (Path.DirectorySeparatorChar == '\\' && rest[0].Length == 1) rest[0] += ":";
				result.TempPath = (Path.DirectorySeparatorChar == '/' ? "/" : "") + string.Join(Path.DirectorySeparatorChar.ToString(), rest)
					+ (rest.Count == 1 && Path.DirectorySeparatorChar == '\\' ? "\\" : "");
			});
		}

		/// <summary>Copies the zone folder SourcePath to DestinationPath.</summary>
		public StatusPDto BackupDns(FileFolderPDto input)
		{
			return Run("BackupDns", () => FolderManager.Copy(input.SourcePath, input.DestinationPath, true, null));
		}

		/// <summary>Copies one zone file SourcePath to DestinationPath (into it when it is a folder).</summary>
		public StatusPDto CopyDnsFile(FileFolderPDto input)
		{
			return Run("CopyDnsFile", () =>
			{
				var destination = Directory.Exists(input.DestinationPath) ? Path.Combine(input.DestinationPath, Path.GetFileName(input.SourcePath)) : input.DestinationPath;
				File.Copy(input.SourcePath, destination, true);
			});
		}

		/// <summary>
		/// Copies the file of each zone in ZonesList (DnsPath/&lt;zone&gt;, &lt;zone&gt;.zone or &lt;zone&gt;.dns) to
		/// BackupPath, one RbxErrorPDto per zone that fails; with CreateFile, writes the zone list to
		/// BackupPath/dns.xml. Count gives the zones copied.
		/// </summary>
		public RbxErrorsPDto RbxBackupDnsServer(RbxDnsZonesPDto input)
		{
			return Run("RbxBackupDnsServer", new RbxErrorsPDto { ErrorsList = new List<RbxErrorPDto>(), FileCreated = false }, result =>
			{
				Directory.CreateDirectory(input.BackupPath);
				foreach (var zone in input.ZonesList ?? new List<RbxDnsZonePDto>())
				{
					var file = new[] { "", ".zone", ".dns" }.Select(x => Path.Combine(input.DnsPath, zone.DnsZoneName + x)).FirstOrDefault(File.Exists);
					try
					{
						if (file == null) throw new FileNotFoundException("Zone file not found in " + input.DnsPath + ": " + zone.DnsZoneName);
						File.Copy(file, Path.Combine(input.BackupPath, Path.GetFileName(file)), true);
						result.Count++;
					}
					catch (Exception ex)
					{
						result.ErrorsList.Add(new RbxErrorPDto
						{
							RoleName = ServerRoles.Dns, SourceName = "IOService", MethodName = "RbxBackupDnsServer", ObjectName = zone.DnsZoneName,
							Status = RbxBackupLogging.BackupFail, ErrorDescription = ex.Message
						});
						_log.Error("RbxBackupDnsServer: " + ex.Message);
					}
				}
				if (input.CreateFile)
				{
					using (var writer = XmlWriter.Create(Path.Combine(input.BackupPath, ServerRoles.Dns + ".xml"), new XmlWriterSettings { Indent = true }))
						new DataContractSerializer(typeof(RbxDnsZonesPDto)).WriteObject(writer, input);
					result.FileCreated = true;
				}
				if (result.ErrorsList.Count > 0)
				{
					result.ErrorCode = RbxBackupLogging.BackupFail;
					result.ErrorDesc = string.Join("; ", result.ErrorsList.Select(e => e.ErrorDescription));
				}
			});
		}

		/// <summary>For web, mail, database and dns: whether Roles names it and whether BackupPath holds its folder.</summary>
		public RbxRestoreServerPDto CheckRbxBackupExistance(RbxBackupExistencePDto input)
		{
			return Run("CheckRbxBackupExistance", new RbxRestoreServerPDto { BackupPath = input.BackupPath }, result =>
			{
				if (!Directory.Exists(input.BackupPath)) throw new DirectoryNotFoundException("Backup not found: " + input.BackupPath);
				var roles = input.Roles ?? new List<string>();
				Func<string, bool> configured = role => roles.Any(r => string.Equals(r, role, StringComparison.OrdinalIgnoreCase));
				Func<string, bool> found = role => Directory.Exists(Path.Combine(input.BackupPath, role));
				result.WebRoleConfigured = configured(ServerRoles.Web);
				result.MailRoleConfigured = configured(ServerRoles.Mail);
				result.DatabaseRoleConfigured = configured(ServerRoles.Database);
				result.DnsRoleConfigured = configured(ServerRoles.Dns);
				result.WebDirectoryFound = found(ServerRoles.Web);
				result.MailDirectoryFound = found(ServerRoles.Mail);
				result.DatabaseDirectoryFound = found(ServerRoles.Database);
				result.DnsDirectoryFound = found(ServerRoles.Dns);
			});
		}

		/// <summary>
		/// Deletes the HCBackup-&lt;date&gt; folders in BackupPath dated more than PurgeDays days before today
		/// (Local and Unc on disk, Ftp on FtpServer as FtpUserName); Count gives how many.
		/// </summary>
		public StatusPDto PurgeBackups(PurgeBackupPDto input)
		{
			return Run("PurgeBackups", new StatusPDto(), result =>
			{
				var ftp = string.Equals(input.BackupType, Rbx.BackupTypeFtp, StringComparison.OrdinalIgnoreCase)
					? new FtpClient(input.FtpServer, input.FtpUserName, input.FtpUserPassword) : null;
				var names = ftp != null ? ftp.List(input.BackupPath) : Directory.GetDirectories(input.BackupPath).Select(Path.GetFileName).ToList();
				var oldest = DateTime.Today.AddDays(-input.PurgeDays);
				foreach (var name in names)
				{
					if (!name.StartsWith(Rbx.HcBackupDirectory, StringComparison.OrdinalIgnoreCase)
						|| !DateTime.TryParseExact(name.Substring(Rbx.HcBackupDirectory.Length), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
						|| date >= oldest)
						continue;
					if (ftp != null) ftp.Delete((input.BackupPath ?? "").TrimEnd('/') + "/" + name);
					else Directory.Delete(Path.Combine(input.BackupPath, name), true);
					result.Count++;
				}
			});
		}

		/// <summary>The data file of a backup: serverBackupPath/&lt;backupType&gt;/&lt;backupType&gt;.xml.</summary>
		public RbxXmlPDto GetRbxXmlData(string serverBackupPath, string backupType)
		{
			return Run("GetRbxXmlData", new RbxXmlPDto(), result =>
				result.RbxXmlData = Load(Path.Combine(serverBackupPath, backupType, backupType + ".xml")));
		}

		public XmlFileDataPDto ReadXmlFile(string filePath)
		{
			return Run("ReadXmlFile", new XmlFileDataPDto(), result => result.XmlData = Load(filePath));
		}

		private static string Load(string path)
		{
			var document = new XmlDocument();
			document.Load(path);
			return document.OuterXml;
		}
	}
}
