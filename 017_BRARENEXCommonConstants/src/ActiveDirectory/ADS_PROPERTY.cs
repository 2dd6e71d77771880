/*
 * Numbers the four property operations 1 to 4, so zero is not a member.
 */
namespace BRARENEX.Common.Constants.ActiveDirectory
{
	public enum ADS_PROPERTY
	{
		ADS_PROPERTY_CLEAR = 1,
		ADS_PROPERTY_UPDATE,
		ADS_PROPERTY_APPEND,
		ADS_PROPERTY_DELETE
	}
}
