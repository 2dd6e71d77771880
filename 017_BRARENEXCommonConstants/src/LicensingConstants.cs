/*
 * Holds the date pattern used for licensing dates and the text of the message for a blocked or
 * fraud-marked license.
 */
namespace BRARENEX.Common.Constants
{
	public class LicensingConstants
	{
		public const string DateFormate = "ddd MMM dd HH:mm:ss yyyy";
		public const string LicenseBlockMsg = "Your license is marked as fraud or blocked.";
	}
}
