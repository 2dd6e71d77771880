namespace BRARENEX.Common.Constants
{
	public static class HCDefaultValue
	{
		public const int NegativeOne = -1;
		public const string HttpsPrefix = "https://";
		public const string EmailRegualarExpression = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";
	}
}
