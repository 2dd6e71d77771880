using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// Represents csp azure in provisioning microservice object.
    /// </summary>
	public class CSPAzurePDto : AzureSettingsPDto
	{
		/// <summary>
		/// Partner tenant this settings object applies to, on top of AzureSettingsPDto.
		/// </summary>
		public string TenantId { get; set; }
	}
}
