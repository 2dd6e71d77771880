using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;
using Microsoft.VisualBasic.FileIO;

namespace BRARENEX.Worker.IO.Files
{
	/// <summary>
	/// File work of the IO job: create, rename, delete, copy (local, UNC as a mounted path, FTP), zip and
	/// unzip, content by range, writes, sizes.
	/// </summary>
	public class FileManager : IOBase
	{
		public FileManager()
		{
			_log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.IO);
		}

		public StatusPDto CreateFile(FileFolderPDto input)
		{
			return Run("CreateFile", () => File.Create(input.SourcePath).Dispose());
		}

		public StatusPDto RenameFile(FileFolderPDto input)
		{
			return Run("RenameFile", () => File.Move(input.SourcePath, Path.Combine(Path.GetDirectoryName(input.SourcePath), input.NewName)));
		}

		public StatusPDto DeleteFile(FileFolderPDto input)
		{
			return Run("DeleteFile", () =>
			{
				if (!File.Exists(input.SourcePath)) throw new FileNotFoundException("File not found: " + input.SourcePath);
				File.Delete(input.SourcePath);
			});
		}

		public StatusPDto DeleteFiles(FilesPDto input)
		{
			return Run("DeleteFiles", () =>
			{
				foreach (var path in input.Files)
				{
					if (File.Exists(path)) File.Delete(path);
					else if (Directory.Exists(path)) Directory.Delete(path, true);
					else throw new FileNotFoundException("Not found: " + path);
				}
			});
		}

		/// <summary>Sends a file or folder to the recycle bin (under Mono it is deleted).</summary>
		public StatusPDto MoveToRecycleBin(string path)
		{
			return Run("MoveToRecycleBin", () =>
			{
				if (Directory.Exists(path)) FileSystem.DeleteDirectory(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
				else FileSystem.DeleteFile(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
			});
		}

		public StatusPDto ZipFiles(FilesZipPDto input)
		{
			return Run("ZipFiles", () =>
			{
				using (var zip = ZipFile.Open(input.ZipFilePath, ZipArchiveMode.Create))
					foreach (var file in input.Files)
						zip.CreateEntryFromFile(file, Path.GetFileName(file));
			});
		}

		public StatusPDto UnzipFile(FileFolderPDto input)
		{
			return Run("UnzipFile", () => ZipFile.ExtractToDirectory(input.SourcePath, input.DestinationPath));
		}

		/// <summary>
		/// Reads up to BytesToRead bytes from StartIndex (fewer at the end of the file); returns them as
		/// BinaryContent and as UTF-8 text, with StartIndex and the total FileSize.
		/// </summary>
		public FileFolderPDto GetFileContent(FileContentInputPDto input)
		{
			return Run("GetFileContent", new FileFolderPDto { SourcePath = input.FilePath, StartIndex = input.StartIndex }, result =>
			{
				using (var stream = File.OpenRead(input.FilePath))
				{
					result.FileSize = stream.Length;
					stream.Seek(Math.Min(input.StartIndex, stream.Length), SeekOrigin.Begin);
					var data = new byte[Math.Max(0, Math.Min(input.BytesToRead, stream.Length - stream.Position))];
					var read = 0;
					while (read < data.Length) read += stream.Read(data, read, data.Length - read);
					result.BinaryContent = data;
					result.FileContent = Encoding.UTF8.GetString(data);
				}
			});
		}

		/// <summary>
		/// Sends the bytes [StartIndex, EndIndex) of FilePath (to its end when EndIndex is 0) to
		/// Path/FileName on the target: Local or Unc writes at the same offset; for Ftp, Path is an
		/// ftp://host[:port]/folder address and the first chunk is stored, later ones appended.
		/// </summary>
		public StatusPDto SendFileToServer(FileTransferPDto input)
		{
			return Run("SendFileToServer", () =>
			{
				using (var source = File.OpenRead(input.FilePath))
				{
					var end = input.EndIndex > 0 ? Math.Min(input.EndIndex, source.Length) : source.Length;
					var chunk = new byte[Math.Max(0, end - input.StartIndex)];
					source.Seek(input.StartIndex, SeekOrigin.Begin);
					var read = 0;
					while (read < chunk.Length) read += source.Read(chunk, read, chunk.Length - read);
					if (IsFtp(input.ServerType))
					{
						FtpOf(input.Path.TrimEnd('/') + "/" + input.FileName, input.UserName, input.Password, out var path)
							.Upload(path, new MemoryStream(chunk), input.StartIndex > 0);
						return;
					}
					using (var target = new FileStream(Path.Combine(input.Path, input.FileName), FileMode.OpenOrCreate, FileAccess.Write))
					{
						target.Seek(input.StartIndex, SeekOrigin.Begin);
						target.Write(chunk, 0, chunk.Length);
					}
				}
			});
		}

		/// <summary>
		/// Copies SourcePath to DestinationPath (into it when it is a folder). A side whose ServerType is Ftp
		/// is an ftp://host[:port]/path address, reached with UserName and Password.
		/// </summary>
		public StatusPDto CopyFile(FileFolderPDto input)
		{
			return Run("CopyFile", () => Copy(input));
		}

		/// <summary>Starts the copy in the background and returns at once; the copy logs its outcome.</summary>
		public StatusPDto CopyFileASync(FileFolderPDto input)
		{
			return Run("CopyFileASync", () => Task.Run(() => CopyFile(input)));
		}

		private static void Copy(FileFolderPDto input)
		{
			var fromFtp = IsFtp(input.SourceServerType);
			var toFtp = IsFtp(input.DestinationServerType);
			var destination = input.DestinationPath;
			if (!toFtp && Directory.Exists(destination)) destination = Path.Combine(destination, Path.GetFileName(input.SourcePath));
			if (!fromFtp && !toFtp)
			{
				File.Copy(input.SourcePath, destination, true);
				return;
			}
			var data = new MemoryStream();
			if (fromFtp) FtpOf(input.SourcePath, input.UserName, input.Password, out var path).Download(path, data);
			else using (var file = File.OpenRead(input.SourcePath)) file.CopyTo(data);
			data.Position = 0;
			if (toFtp) FtpOf(destination, input.UserName, input.Password, out var path).Upload(path, data);
			else using (var file = File.Create(destination)) data.CopyTo(file);
		}

		private static bool IsFtp(string serverType)
		{
			return string.Equals(serverType, Rbx.BackupTypeFtp, StringComparison.OrdinalIgnoreCase);
		}

		private static FtpClient FtpOf(string address, string userName, string password, out string path)
		{
			var uri = new Uri(address);
			path = uri.AbsolutePath;
			return new FtpClient(uri.Authority, userName, password);
		}

		public StatusPDto SaveDataToFile(FileFolderPDto input)
		{
			return Run("SaveDataToFile", () => File.WriteAllText(input.DestinationPath, input.FileContent));
		}

		public StatusPDto SaveBinaryDataToFile(FileFolderPDto input)
		{
			return Run("SaveBinaryDataToFile", () => File.WriteAllBytes(input.DestinationPath, input.BinaryContent));
		}

		public StatusPDto WriteTextToFile(FileWritePDto input)
		{
			return Run("WriteTextToFile", () =>
			{
				if (input.Append) File.AppendAllText(input.FilePath, input.Text);
				else File.WriteAllText(input.FilePath, input.Text);
			});
		}

		public FileFolderDetailsPDto GetFileSize(FileFolderPDto input)
		{
			return Run("GetFileSize", new FileFolderDetailsPDto { Path = input.SourcePath }, result =>
			{
				var info = new FileInfo(input.SourcePath);
				result.Size = info.Length;
				result.FileCount = 1;
				result.Created = info.CreationTime;
				result.Modified = info.LastWriteTime;
			});
		}

		public FileInfoPDto GetFileInfo(FileFolderPDto input)
		{
			return Run("GetFileInfo", new FileInfoPDto(), result =>
			{
				var info = new FileInfo(input.SourcePath);
				result.Length = info.Length;
				result.FullName = info.FullName;
				result.CreationTime = info.CreationTime;
				result.LastWriteTime = info.LastWriteTime;
			});
		}

		/// <summary>
		/// Waits until SourcePath exists and its size has stayed the same for a second, at most ten
		/// minutes.
		/// </summary>
		public StatusPDto WaitForMySqlFileCreation(FileFolderPDto input)
		{
			return Run("WaitForMySqlFileCreation", () =>
			{
				var until = DateTime.Now.AddMinutes(10);
				long size = -1;
				while (true)
				{
					var info = new FileInfo(input.SourcePath);
					if (info.Exists && info.Length == size) return;
					if (DateTime.Now > until) throw new TimeoutException("File not created in time: " + input.SourcePath);
					size = info.Exists ? info.Length : -1;
					Thread.Sleep(1000);
				}
			});
		}

		/// <summary>
		/// Zips FolderPath into a temporary zip, uploads it as &lt;folder name&gt;.zip to the FTP home of
		/// UserName on Server:Port, and deletes the local zip.
		/// </summary>
		public StatusPDto ZipAndUpload(RbxFtpCredentialsPDto input)
		{
			return Run("ZipAndUpload", () =>
			{
				var name = Path.GetFileName(input.FolderPath.TrimEnd('/', '\\')) + ".zip";
				var zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
				try
				{
					ZipFile.CreateFromDirectory(input.FolderPath, zip);
					using (var data = File.OpenRead(zip))
						new FtpClient(input.Server, input.UserName, input.Password, input.Port).Upload(name, data);
				}
				finally
				{
					File.Delete(zip);
				}
			});
		}
	}
}
