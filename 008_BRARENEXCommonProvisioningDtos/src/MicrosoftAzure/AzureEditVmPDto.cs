using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// Represents azure edit vm in provisioning microservice object.
    /// </summary>
	public class AzureEditVmPDto
	{
		/// <summary>
		/// Size to switch the named machine to; passed as a string.
		/// </summary>
		public string MachineName { get; set; }
		public string InstanceType { get; set; }
	}
}
