/*
 * Holds an Amazon credential pair, a region name and a free-form Action string.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    /// <summary>
    /// Represents Amazon Pdto file.
    /// </summary>
	public class AmazonPDto
	{
		public string SecretAccessKey { get; set; }
		public string AccessKeyId { get; set; }
		public string RegionName { get; set; }
		/// <summary>
		/// No set of allowed Action values is enforced here.
		/// </summary>
		public string Action { get; set; }
	}
}
