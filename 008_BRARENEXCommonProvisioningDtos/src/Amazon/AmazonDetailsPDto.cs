/*
 * Carries three string-to-string dictionaries of Amazon lookup data plus the status fields
 * inherited from StatusPDto.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    /// <summary>
    /// Represents Amazon Details Pdto file.
    /// </summary>
	public class AmazonDetailsPDto : StatusPDto
	{
		/// <summary>
		/// No dictionary is initialized here, so each stays null until assigned.
		/// </summary>
		public Dictionary<string, string> Regions { get; set; }
		public Dictionary<string, string> SecurityGroups { get; set; }
		public Dictionary<string, string> Subnets { get; set; }
	}
}
