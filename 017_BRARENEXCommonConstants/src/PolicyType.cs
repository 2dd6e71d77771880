/*
 * Lowercase string identifiers for two policy kinds, named OWA and ASync.
 */
namespace BRARENEX.Common.Constants
{
	public class PolicyType
	{
		public const string OWA = "owapolicy";
		public const string ASync = "asyncpolicy";
	}
}
