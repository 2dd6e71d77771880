/*
 * Names the two group kinds; DISTRIBUTION is 0 and so the default.
 */
namespace BRARENEX.Common.Constants.ActiveDirectory
{
	public enum AdGroupType
	{
		DISTRIBUTION,
		SECURITY
	}
}
