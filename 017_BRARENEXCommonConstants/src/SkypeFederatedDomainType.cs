/*
 * The two values for a federated domain's type: Blocked or Allowed.
 */
namespace BRARENEX.Common.Constants
{
	public static class SkypeFederatedDomainType
	{
		public const string Blocked = "Blocked";
		public const string Allowed = "Allowed";
	}
}
