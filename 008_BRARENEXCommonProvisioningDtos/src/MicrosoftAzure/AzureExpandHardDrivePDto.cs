using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// Represents Azure Expandhard Drive Pdto file.
    /// </summary>
	public class AzureExpandHardDrivePDto
	{
		public string InstanceId { get; set; }
		public string MachineName { get; set; }
		public string OwnerName { get; set; }
		/// <summary>
		/// New disk size as an int; a missing value deserializes to zero.
		/// </summary>
		public int HardDiskSize { get; set; }
	}
}
