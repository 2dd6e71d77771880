/*
 * DEFAULt is 0, the value of an unset field; the rest run 1 to 3.
 */
namespace BRARENEX.Common.Constants.ActiveDirectory
{
	public enum AdObjectType
	{
		DEFAULt,
		USER,
		GROUP,
		CONTACT
	}
}
