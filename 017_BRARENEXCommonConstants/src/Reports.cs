/*
 * Three report identifiers, each with a value equal to its constant's name.
 */
namespace BRARENEX.Common.Constants
{
	public class Reports
	{
		public const string ExchangeFinancialReport = "ExchangeFinancialReport";
		public const string ExchangeInActiveMailboxReport = "ExchangeInActiveMailboxReport";
		public const string ExchangeActivityObjectsReport = "ExchangeActivityObjectsReport";
	}
}
