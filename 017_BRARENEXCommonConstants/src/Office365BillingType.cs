/*
 * None is 0, so an unset billing type reads as None.
 */
namespace BRARENEX.Common.Constants
{
	public enum Office365BillingType
	{
		None,
		Usage,
		License
	}
}
