using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// Represents Azure Machine Ip Address Pdto file.
    /// </summary>
	public class AzureMachineIpAddressPDto : StatusPDto
	{
		/// <summary>
		/// Address of the machine, read alongside the inherited status fields.
		/// </summary>
		public string IpAddress { get; set; }
	}
}
