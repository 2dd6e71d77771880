/*
 * Holds a single constant, the zone name whose text is Default.
 */
namespace BRARENEX.Common.Constants
{
	public static class HCColoanium
	{
		public const string ZoneName = "Default";
	}
}
