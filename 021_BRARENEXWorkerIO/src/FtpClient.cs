using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace BRARENEX.Worker.IO
{
	/// <summary>
	/// FTP calls of the IO worker (FtpWebRequest). Server is "host" or "host:port"; paths are relative
	/// to the FTP user's home.
	/// </summary>
	internal class FtpClient
	{
		private readonly string _root;
		private readonly NetworkCredential _credential;

		public FtpClient(string server, string userName, string password, int port = 0)
		{
			_root = "ftp://" + server + (port > 0 ? ":" + port : "") + "/";
			_credential = new NetworkCredential(userName, password);
		}

		private FtpWebResponse Call(string path, string method, Action<FtpWebRequest> body = null)
		{
			var request = (FtpWebRequest)WebRequest.Create(new Uri(_root + (path ?? "").Replace('\\', '/').TrimStart('/')));
			request.Method = method;
			request.Credentials = _credential;
			request.UsePassive = true;
			request.KeepAlive = false;
			body?.Invoke(request);
			return (FtpWebResponse)request.GetResponse();
		}

		public IList<string> List(string path)
		{
			var names = new List<string>();
			using (var response = Call(path, WebRequestMethods.Ftp.ListDirectory))
			using (var reader = new StreamReader(response.GetResponseStream()))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
					if (line.Trim().Length > 0) names.Add(Path.GetFileName(line.Trim().TrimEnd('/')));
			}
			return names;
		}

		/// <summary>Writes data to path, appending when append is set (APPE), else replacing it (STOR).</summary>
		public void Upload(string path, Stream data, bool append = false)
		{
			Call(path, append ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile, r =>
			{
				using (var stream = r.GetRequestStream()) data.CopyTo(stream);
			}).Close();
		}

		public void Download(string path, Stream target)
		{
			using (var response = Call(path, WebRequestMethods.Ftp.DownloadFile))
				response.GetResponseStream().CopyTo(target);
		}

		/// <summary>Creates each missing folder of path.</summary>
		public void MakeFolders(string path)
		{
			var current = "";
			foreach (var part in (path ?? "").Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				current += part + "/";
				try { Call(current, WebRequestMethods.Ftp.MakeDirectory).Close(); }
				catch (WebException) { }
			}
		}

		/// <summary>Deletes a file, or a folder with everything in it.</summary>
		public void Delete(string path)
		{
			try
			{
				Call(path, WebRequestMethods.Ftp.DeleteFile).Close();
			}
			catch (WebException)
			{
				foreach (var name in List(path + "/"))
					Delete(path + "/" + name);
				Call(path, WebRequestMethods.Ftp.RemoveDirectory).Close();
			}
		}
	}
}
