/*
 * Carries two byte counters, a folder path, a file filter and a latest-only flag, along with the
 * status fields inherited from StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
	public class BandwidthFolerManagerPDto:StatusPDto
	{
		public long ScBytes { get; set; }
		public long CsBytes { get; set; }
		public string FolderPath { get; set; }
		public string FileFilter { get; set; }
		public bool LatestOnly { get; set; }
	}
}
