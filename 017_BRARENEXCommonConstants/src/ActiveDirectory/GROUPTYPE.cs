/*
 * Each member is a single bit, so they combine with OR; SECURITY_ENABLED is the sign bit, so any
 * value containing it is negative.
 */
namespace BRARENEX.Common.Constants.ActiveDirectory
{
	public enum GROUPTYPE
	{
		BUILTIN_LOCAL_GROUP = 1,
		GLOBAL_GROUP = 2,
		DOMAIN_LOCAL_GROUP = 4,
		UNIVERSAL_GROUP = 8,
		APP_BASIC_GROUP = 16,
		APP_QUERY_GROUP = 32,
		SECURITY_ENABLED = int.MinValue
	}
}
