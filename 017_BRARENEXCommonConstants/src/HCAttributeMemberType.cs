namespace BRARENEX.Common.Constants
{
	/// <summary>
	/// Names of members read by reflection from shell objects.
	/// </summary>
	public enum HCAttributeMemberType
	{
		BaseObject
	}
}
