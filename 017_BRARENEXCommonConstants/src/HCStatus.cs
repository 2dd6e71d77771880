/*
 * Four status strings: Completed, Failed, and the success and failure outcomes of a connectivity
 * check.
 */
namespace BRARENEX.Common.Constants
{
	public static class HCStatus
	{
		public const string Completed = "Completed";
		public const string Failed = "Failed";
		public const string ConnectivitySucceeded = "ConnectivitySucceeded";
		public const string ConnectivityFailed = "ConnectivityFailed";
	}
}
