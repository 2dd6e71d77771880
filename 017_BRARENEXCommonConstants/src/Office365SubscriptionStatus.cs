/*
 * Suspended is 0, so an unset status reads as Suspended, not Active.
 */
namespace BRARENEX.Common.Constants
{
	public enum Office365SubscriptionStatus
	{
		Suspended,
		Active,
		Deleted
	}
}
