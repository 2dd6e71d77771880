/*
 * None is 0; Managed and Federated follow as 1 and 2.
 */
namespace BRARENEX.Common.Constants
{
	public enum Office365UserDomainType
	{
		None,
		Managed,
		Federated
	}
}
