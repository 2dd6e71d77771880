/*
 * Numbered 0 to 7; the last two members, OnPremise and Cloud, name hosting kinds rather than
 * release years.
 */
namespace BRARENEX.Common.Constants
{
	public enum SharePointServerVersion
	{
		SharePointServer2010,
		SharePointServer2013,
		SharePointFoundation2013,
		SharePointServer2016,
		SharePointFoundation2016,
		SharePointServer2019,
		OnPremise,
		Cloud
	}
}
