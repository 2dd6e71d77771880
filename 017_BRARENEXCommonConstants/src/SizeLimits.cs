/*
 * Lowercase words that stand for an unlimited size or the default size.
 */
namespace BRARENEX.Common.Constants
{
	public static class SizeLimits
	{
		public const string Unlimited = "unlimited";
		public const string Default = "default";
	}
}
