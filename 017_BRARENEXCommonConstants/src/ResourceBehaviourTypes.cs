/*
 * Lowercase names of four resource behaviours: key, limit, quota and boolean.
 */
namespace BRARENEX.Common.Constants
{
	public static class ResourceBehaviourTypes
	{
		public const string Key = "key";
		public const string Limit = "limit";
		public const string Quota = "quota";
		public const string Boolean = "boolean";
	}
}
