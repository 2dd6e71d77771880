namespace BRARENEX.Common.Constants
{
	/// <summary>
	/// Claim encoding of logins: {0} the claim type, {1} the login, {2} the issuer (a certificate thumbprint).
	/// </summary>
	public static class HCSecurity
	{
		public const string Colon = ":";
		public const string User = "#";
		public const string Email = "5";
		public const string Windows = "w";
		public const string EncodedClaimFormatEx = "i:0{0}.t|{2}|{1}";
	}
}
