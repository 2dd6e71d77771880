/*
 * Compile-time string keys Api, Portal, DomainReg and Billing, grouped for logging.
 */
namespace BRARENEX.Common.Constants
{
	public class LoggingKeys
	{
		public const string APi = "Api";
		public const string Portal = "Portal";
		public const string DomainReg = "DomainReg";
		public const string Billing = "Billing";
	}
}
