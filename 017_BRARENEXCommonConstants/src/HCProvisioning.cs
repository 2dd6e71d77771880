namespace BRARENEX.Common.Constants
{
	public static class HCProvisioning
	{
		/// <summary>
		/// Name of the certificate the SharePoint shell registers before it reaches the farm.
		/// </summary>
		public const string CertificateAssert = "CertificateAssert";
	}
}
