namespace BRARENEX.Common.Constants
{
	/// <summary>
	/// Four server module choices, numbered 0 to 3 in declaration order.
	/// </summary>
	public enum HcPowerShellModule
	{
		ExchangeServer2013,
		ExchangeServer2016,
		SharePointServer2013,
		SharePointServer2016
	}
}
