/*
 * Adds a bandwidth parser path, log and report folder paths, and a latest-logs-only flag to server
 * settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualizationServerBandwidthSettingsPDto : VirtualizationServerPDto
    {
		public string BandwidthParserPath { get; set; }

		public string BandwidthLogFolder { get; set; }

		public string BandwidthReportFolder { get; set; }

		/// <summary>
		/// Starts as true, so it stays true unless set to false.
		/// </summary>
		public bool BandwidthLatestLogsOnly { get; set; } = true;
	}
}
