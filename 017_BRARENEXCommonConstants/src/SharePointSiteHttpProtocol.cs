/*
 * Two static readonly protocol fields, read at run time instead of being copied into callers the
 * way const values are.
 */
namespace BRARENEX.Common.Constants
{
	public static class SharePointSiteHttpProtocol
	{
		public static readonly string Http;
		public static readonly string Https;
	}
}
