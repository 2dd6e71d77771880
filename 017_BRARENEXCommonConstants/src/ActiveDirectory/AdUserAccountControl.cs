namespace BRARENEX.Common.Constants.ActiveDirectory
{
	/// <summary>
	/// userAccountControl values of an AD user account (normal account, with or without the
	/// disable bit).
	/// </summary>
	public enum AdUserAccountControl
	{
		Enable = 0x0200,
		Disable = 0x0202
	}
}
