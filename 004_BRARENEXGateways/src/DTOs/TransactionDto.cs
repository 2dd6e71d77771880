/*
 * Data holder for one transaction's identifier, amount to pay, gateway amount and currency code.
 */
using BRARENEX.Gateways.DTOs;

namespace BRARENEX.Gateways.DTOs
{
	public class TransactionDto
	{
		public string TransactionId { get; set; }
		public decimal AmountToPay { get; set; }
		public decimal GatewayAmount { get; set; }
		public string CurrencyCode { get; set; }
	}
}
