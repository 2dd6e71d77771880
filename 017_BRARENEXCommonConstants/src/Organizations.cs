/*
 * Two organization constants: a default profile code and the ExactMatch keyword.
 */
namespace BRARENEX.Common.Constants
{
	public class Organizations
	{
		public const string OrgProfileDefault = "ADD_GEN_PRO_DEF";
		public const string ExactMatch = "ExactMatch";
	}
}
