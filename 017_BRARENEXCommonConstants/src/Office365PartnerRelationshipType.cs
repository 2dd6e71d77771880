/*
 * Two partner relationship kinds; IsIndirectResellerOf is 0 and the default.
 */
namespace BRARENEX.Common.Constants
{
	public enum Office365PartnerRelationshipType
	{
		IsIndirectResellerOf,
		IsIndirectCloudSolutionProviderOf
	}
}
