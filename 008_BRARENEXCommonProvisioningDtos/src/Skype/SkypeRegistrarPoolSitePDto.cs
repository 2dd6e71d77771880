/*
 * Carries one registrar pool site's identity and display name together with the inherited status
 * fields. Both properties only read and write their backing fields, and both start null.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
	public class SkypeRegistrarPoolSitePDto : StatusPDto
	{
		private string _siteIdentity;
		private string _siteDisplayName;

		public string SiteIdentity
		{
			get { return _siteIdentity; }
			set { _siteIdentity = value; }
		}

		public string SiteDisplayName
		{
			get { return _siteDisplayName; }
			set { _siteDisplayName = value; }
		}
	}
}
