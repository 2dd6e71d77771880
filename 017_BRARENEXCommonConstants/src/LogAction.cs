/*
 * Two mutable static string fields with no initializer, so each is null until some code assigns
 * it.
 */
namespace BRARENEX.Common.Constants
{
	public static class LogAction
	{
		public static string ActionSuccessful;
		public static string Error;
	}
}
