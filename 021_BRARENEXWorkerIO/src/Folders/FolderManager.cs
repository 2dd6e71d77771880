using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;

namespace BRARENEX.Worker.IO.Folders
{
	/// <summary>
	/// Folder work of the IO job: create, rename, delete, copy, move and clear contents, zip, listings,
	/// sizes, existence, root folders and drive letters.
	/// </summary>
	public class FolderManager : IOBase
	{
		public FolderManager()
		{
			_log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.IO);
		}

		public StatusPDto CreateFolder(FileFolderPDto input)
		{
			return Run("CreateFolder", () => Directory.CreateDirectory(input.SourcePath));
		}

		public StatusPDto RenameFolder(FileFolderPDto input)
		{
			return Run("RenameFolder", () => Directory.Move(input.SourcePath, Path.Combine(Path.GetDirectoryName(input.SourcePath.TrimEnd('/', '\\')), input.NewName)));
		}

		public StatusPDto DeleteFolder(FileFolderPDto input)
		{
			return Run("DeleteFolder", () => Directory.Delete(input.SourcePath, true));
		}

		/// <summary>
		/// Zips the folders into ZipFilePath: one folder's contents sit at the zip's root; several folders
		/// each go under their own name.
		/// </summary>
		public StatusPDto ZipFolder(FolderZipPDto input)
		{
			return Run("ZipFolder", () =>
			{
				using (var zip = ZipFile.Open(input.ZipFilePath, ZipArchiveMode.Create))
					foreach (var folder in input.Folders)
					{
						var root = new DirectoryInfo(folder);
						if (!root.Exists) throw new DirectoryNotFoundException("Folder not found: " + folder);
						var prefix = input.Folders.Count > 1 ? root.Name + "/" : "";
						foreach (var item in root.EnumerateFileSystemInfos("*", SearchOption.AllDirectories))
						{
							var name = prefix + item.FullName.Substring(root.FullName.TrimEnd('/', '\\').Length + 1).Replace('\\', '/');
							if (item is FileInfo) zip.CreateEntryFromFile(item.FullName, name);
							else zip.CreateEntry(name + "/");
						}
					}
			});
		}

		/// <summary>Lists the folders and files directly under CurrentFolder.</summary>
		public FileFoldersPDto GetSubFoldersStructure(FileFolderPDto input)
		{
			return Run("GetSubFoldersStructure", new FileFoldersPDto(), result => result.FileFolders = Items(input.CurrentFolder));
		}

		internal static IList<FileFolderPDto> Items(string folder)
		{
			return new DirectoryInfo(folder).GetFileSystemInfos().OrderBy(i => i is FileInfo).ThenBy(i => i.Name)
				.Select(i => new FileFolderPDto
				{
					Name = i.Name,
					SourcePath = i.FullName,
					CurrentFolder = folder,
					IsFolder = i is DirectoryInfo,
					FileFolderType = (short)(i is DirectoryInfo ? 2 : 1),
					FileSize = (i as FileInfo)?.Length ?? 0,
					LastModified = i.LastWriteTime
				}).ToList();
		}

		/// <summary>
		/// The folders under RootFolderPath when given; otherwise the drives ("/" is the one root on
		/// Linux).
		/// </summary>
		public FileFoldersPDto GetRootFolders(FileFolderSearchPDto input)
		{
			return Run("GetRootFolders", new FileFoldersPDto(), result =>
			{
				if (!string.IsNullOrEmpty(input.RootFolderPath))
				{
					result.FileFolders = Items(input.RootFolderPath).Where(i => i.IsFolder).ToList();
					return;
				}
				var roots = Path.DirectorySeparatorChar == '/' ? new[] { "/" } : Directory.GetLogicalDrives();
				result.FileFolders = roots.Select(r => new FileFolderPDto { Name = r, SourcePath = r, IsFolder = true, FileFolderType = 3 }).ToList();
			});
		}

		public FileFolderDetailsPDto GetFolderSize(FileFolderPDto input)
		{
			return Run("GetFolderSize", new FileFolderDetailsPDto { Path = input.SourcePath }, result =>
			{
				var folder = new DirectoryInfo(input.SourcePath);
				var files = folder.GetFiles("*", SearchOption.AllDirectories);
				result.Size = files.Sum(f => f.Length);
				result.FileCount = files.Length;
				result.FolderCount = folder.GetDirectories("*", SearchOption.AllDirectories).Length;
				result.Created = folder.CreationTime;
				result.Modified = folder.LastWriteTime;
			});
		}

		/// <summary>FileFolderType 1 checks a file, 2 a folder, 3 a drive; absence is an error status.</summary>
		public StatusPDto CheckExistance(FileFolderPDto input)
		{
			return Run("CheckExistance", () =>
			{
				var path = input.SourcePath;
				if (input.FileFolderType == 1 && !File.Exists(path)) throw new FileNotFoundException("File not found: " + path);
				if (input.FileFolderType == 2 && !Directory.Exists(path)) throw new DirectoryNotFoundException("Folder not found: " + path);
				if (input.FileFolderType == 3 && !DriveInfo.GetDrives().Any(d => string.Equals(d.Name.TrimEnd('/', '\\'), path?.TrimEnd('/', '\\'), StringComparison.OrdinalIgnoreCase)))
					throw new DriveNotFoundException("Drive not found: " + path);
			});
		}

		/// <summary>Copies the files directly in SourcePath into DestinationPath; sub folders stay.</summary>
		public StatusPDto CopyFolder(FileFolderPDto input)
		{
			return Run("CopyFolder", () => Copy(input.SourcePath, input.DestinationPath, false, null));
		}

		public StatusPDto RecurseCopyFolder(FileFolderPDto input)
		{
			return Run("RecurseCopyFolder", () => Copy(input.SourcePath, input.DestinationPath, true, null));
		}

		/// <summary>Copies source into destination (with sub folders when recurse), leaving out files that skip matches.</summary>
		public static void Copy(string source, string destination, bool recurse, Func<string, bool> skip)
		{
			var folder = new DirectoryInfo(source);
			if (!folder.Exists) throw new DirectoryNotFoundException("Folder not found: " + source);
			Directory.CreateDirectory(destination);
			foreach (var file in folder.GetFiles())
				if (skip == null || !skip(file.Name)) file.CopyTo(Path.Combine(destination, file.Name), true);
			if (recurse)
				foreach (var sub in folder.GetDirectories())
					Copy(sub.FullName, Path.Combine(destination, sub.Name), true, skip);
		}

		/// <summary>Moves everything inside SourcePath into DestinationPath; SourcePath stays, empty.</summary>
		public StatusPDto MoveFolderContent(FileFolderPDto input)
		{
			return Run("MoveFolderContent", () =>
			{
				Directory.CreateDirectory(input.DestinationPath);
				foreach (var item in new DirectoryInfo(input.SourcePath).GetFileSystemInfos())
				{
					var target = Path.Combine(input.DestinationPath, item.Name);
					if (item is FileInfo file) file.MoveTo(target);
					else ((DirectoryInfo)item).MoveTo(target);
				}
			});
		}

		public StatusPDto DeleteFolderContents(FileFolderPDto input)
		{
			return Run("DeleteFolderContents", () =>
			{
				var folder = new DirectoryInfo(input.SourcePath);
				foreach (var file in folder.GetFiles()) file.Delete();
				foreach (var sub in folder.GetDirectories()) sub.Delete(true);
			});
		}

		public FilesPDto GetFolderFiles(FileFolderPDto input)
		{
			return Run("GetFolderFiles", new FilesPDto(), result => result.Files = Directory.GetFiles(input.SourcePath).OrderBy(f => f).ToList());
		}

		public TempPathPDto GetTempPath()
		{
			return Run("GetTempPath", new TempPathPDto(), result => result.TempPath = Path.GetTempPath());
		}

		/// <summary>The first letter from D to Z that names no drive (on Linux, where drives have no letters, D).</summary>
		public AvaiableDriveLetterPDto FindNextAvailableDriveLetter()
		{
			return Run("FindNextAvailableDriveLetter", new AvaiableDriveLetterPDto(), result =>
			{
				var used = DriveInfo.GetDrives().Select(d => char.ToUpperInvariant(d.Name[0])).ToList();
				var letter = Enumerable.Range('D', 23).Select(c => (char)c).FirstOrDefault(c => !used.Contains(c));
				if (letter == default(char)) throw new IOException("No drive letter is free");
				result.DriveLetter = letter.ToString();
			});
		}

		/// <summary>The sub folders of SourcePath, and all its items as SubFolderStructure.</summary>
		public RbxDirectoryInfoPDto GetDirectoryInfo(FileFolderPDto input)
		{
			return Run("GetDirectoryInfo", new RbxDirectoryInfoPDto(), result =>
			{
				result.Directories = new DirectoryInfo(input.SourcePath).GetDirectories();
				result.SubFolderStructure = Items(input.SourcePath);
			});
		}
	}
}
