/*
 * None is 0; the two upgrade kinds follow as 1 and 2.
 */
namespace BRARENEX.Common.Constants
{
	public enum Office365SubscriptionUpgradeType
	{
		None,
		UpgradeOnly,
		UpgradeWithLicenseTransfer
	}
}
