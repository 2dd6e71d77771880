/*
 * Supplies one compile-time string, the lowercase value for ApiAdmin.
 */
namespace BRARENEX.Common.Constants
{
	public class ControlServer
	{
		public const string ApiAdmin = "apiadmin";
	}
}
