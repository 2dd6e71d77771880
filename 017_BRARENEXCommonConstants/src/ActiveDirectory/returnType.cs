namespace BRARENEX.Common.Constants.ActiveDirectory
{
	/// <summary>
	/// Picks one of two result forms; DISTINGUISHED_NAME is 0 and the default.
	/// </summary>
	public enum returnType
	{
		DISTINGUISHED_NAME,
		OBJECTGUID
	}
}
