using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    /// <summary>
    /// Represents Amazon Osteplate Details file.
    /// </summary>
    public class AmazonOSTemplateDetails : StatusPDto
	{
		public string Platform { get; set; }
		public string VhdLocationPath { get; set; }
		/// <summary>
		/// Disk size as an int; zero when the response omits it.
		/// </summary>
		public int VhdSize { get; set; }
	}
}
