/*
 * String names of the three billing cycles: monthly, annual and none.
 */
namespace BRARENEX.Common.Constants
{
	public static class BillingCycleType
	{
		public const string Monthly = "Monthly";
		public const string Annual = "Annual";
		public const string None = "None";
	}
}
