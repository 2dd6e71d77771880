/*
 * String constants for host panel access: two website labels, an uppercase REVERT, and lowercase
 * status words for granted, denied and fullgranted access.
 */
namespace BRARENEX.Common.Constants
{
	public class HostPanelAccess
	{
		public const string PortalWebsite = "EvriDor Portal";
		public const string ApiWebsite = "EvriDor API";
		public const string Revert = "REVERT";
		public const string Granted = "granted";
		public const string Denied = "denied";
		public const string FullGranted = "fullgranted";
	}
}
