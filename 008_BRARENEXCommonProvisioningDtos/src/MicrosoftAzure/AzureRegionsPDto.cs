using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// Represents Azure Regions Pdto file.
    /// </summary>
	public class AzureRegionsPDto:StatusPDto
	{
		/// <summary>
		/// Region names; may be null when the request carried no list.
		/// </summary>
		public List<string> Regions { get; set; }
	}
}
