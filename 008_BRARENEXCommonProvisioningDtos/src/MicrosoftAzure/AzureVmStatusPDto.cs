using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// Represents azure vm status in provisioning microservice object.
    /// </summary>
	public class AzureVmStatusPDto : StatusPDto
	{
		/// <summary>
		/// Power status as a free string, separate from the inherited status.
		/// </summary>
		public string Status { get; set; }
	}
}
