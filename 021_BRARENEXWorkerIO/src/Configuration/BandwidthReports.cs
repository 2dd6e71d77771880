using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;

namespace BRARENEX.Worker.IO.Configuration
{
	/// <summary>
	/// Bandwidth usage of the virtual machines: runs the bandwidth parser the settings name and reads its
	/// CSV reports (MachineName,Date,InputTraffic,OutputTraffic,TotalTraffic; the README gives the formats).
	/// </summary>
	public class BandwidthReports : IOBase
	{
		public BandwidthReports()
		{
			_log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.IO);
		}

		/// <summary>
		/// Runs "BandwidthParserPath &lt;log folder&gt; &lt;report folder&gt; [latest]" and returns the rows of
		/// every *.csv in BandwidthReportFolder.
		/// </summary>
		public VpsBandwidthUsageReocordsListPDto ParseForUsedBandwidth(VirtualizationServerBandwidthSettingsPDto input)
		{
			return Run("ParseForUsedBandwidth", new VpsBandwidthUsageReocordsListPDto(), result =>
			{
				var start = new ProcessStartInfo(input.BandwidthParserPath,
					"\"" + input.BandwidthLogFolder + "\" \"" + input.BandwidthReportFolder + "\"" + (input.BandwidthLatestLogsOnly ? " latest" : ""))
				{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
				using (var parser = Process.Start(start))
				{
					var error = parser.StandardError.ReadToEndAsync();
					parser.StandardOutput.ReadToEnd();
					parser.WaitForExit();
					if (parser.ExitCode != 0) throw new InvalidOperationException("Bandwidth parser exited with " + parser.ExitCode + ": " + error.Result);
				}
				var records = new List<VpsBandwidthUsageRecordPDto>();
				foreach (var report in Directory.GetFiles(input.BandwidthReportFolder, "*.csv").OrderBy(f => f))
					foreach (var line in File.ReadLines(report).Skip(1).Where(l => l.Trim().Length > 0))
					{
						var f = line.Split(',');
						records.Add(new VpsBandwidthUsageRecordPDto
						{
							MachineName = f[0], Date = f[1], InputTraffic = long.Parse(f[2]), OutputTraffic = long.Parse(f[3]), TotalTraffic = long.Parse(f[4])
						});
					}
				result.VpsBandwidthRecords = records;
				result.Count = records.Count;
			});
		}
	}
}
