namespace BRARENEX.Common.Constants.ActiveDirectory
{
	/// <summary>
	/// Four directory object classes, numbered 0 to 3 in declaration order.
	/// </summary>
	public enum objectClass
	{
		USER,
		GROUP,
		CONTACT,
		OrganizationalUnit
	}
}
