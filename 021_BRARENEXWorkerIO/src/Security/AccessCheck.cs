using System;
using System.IO;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO;

namespace BRARENEX.Worker.IO.Security
{
	/// <summary>
	/// Access checks of the IO job: the caller's own login, and backup targets on a share or FTP server.
	/// </summary>
	public class AccessCheck : IOBase
	{
		public AccessCheck()
		{
			_log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.IO);
		}

		/// <summary>The service binding has accepted the caller by the time this runs.</summary>
		public StatusPDto CheckProvisioningCredentials()
		{
			return Run("CheckProvisioningCredentials", () => { });
		}

		/// <summary>
		/// UncPath is reached as a mounted path (Mono has no SMB client): it must exist and take a file.
		/// </summary>
		public StatusPDto CheckUncConnectivity(UncConnectivityPDto input)
		{
			return Run("CheckUncConnectivity", () =>
			{
				if (!Directory.Exists(input.UncPath)) throw new DirectoryNotFoundException("Share not reachable: " + input.UncPath);
				var probe = Path.Combine(input.UncPath, Guid.NewGuid().ToString("N") + ".tmp");
				File.WriteAllText(probe, "");
				File.Delete(probe);
			});
		}

		/// <summary>Logs in to FtpServer:FtpPort as UserName and lists the home folder.</summary>
		public StatusPDto CheckFtpConnectivity(FtpConnectivityPDto input)
		{
			return Run("CheckFtpConnectivity", () =>
				new FtpClient(input.FtpServer, input.UserName, input.UserPassword, int.TryParse(input.FtpPort, out var port) ? port : 0).List(""));
		}
	}
}
