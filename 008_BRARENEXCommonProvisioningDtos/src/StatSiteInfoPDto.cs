/*
 * Holds a statistics site's numeric id and log path, plus its configuration file and folder paths,
 * alongside the inherited status fields.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos
{
	public  class StatSiteInfoPDto:StatusPDto
	{
		public string LogPath { get; set; }
		public Int64 StatsSiteId { get; set; }
		public string StatConfigFilePath { get; set; }
		public string StatConfigFolderPath { get; set; }
	
	}
}
