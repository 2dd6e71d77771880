using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    /// <summary>
    /// Represents Amazon Delete Vm Pdto file.
    /// </summary>
	public class AmazonDeleteVmPDto
	{
		/// <summary>
		/// Only the instance id is sent to delete the machine.
		/// </summary>
		public string InstanceId { get; set; }
	}
}
