/*
 * Bundles Amazon credentials with the region, network identifiers and template reference used
 * together in one object.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    /// <summary>
    /// Represents Amazon Osteplate Pdto file.
    /// </summary>
	public class AmazonOSTemplatePDto
	{
		/// <summary>
		/// Paired with AccessKeyId; neither is validated here.
		/// </summary>
		public string SecretAccessKey { get; set; }
		public string AccessKeyId { get; set; }
		public string Region { get; set; }
		public string SecurityGroupId { get; set; }
		public string SubnetId { get; set; }
		public string TemplateRefId { get; set; }
	}
}
