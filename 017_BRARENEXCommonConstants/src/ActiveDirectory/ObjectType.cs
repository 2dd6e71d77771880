namespace BRARENEX.Common.Constants.ActiveDirectory
{
	/// <summary>
	/// The underlying type is long; NONE is written as 3, which is the value it would get anyway
	/// after USER.
	/// </summary>
	public enum ObjectType : long
	{
		CONTACT,
		GROUP,
		USER,
		NONE = 3L
	}
}
