/*
 * Holds one compile-time string constant that names an anti-spam provider.
 */
namespace BRARENEX.Common.Constants
{
	public class AntiSpam
	{
		public const string SpamExperts = "SpamExperts";
	}
}
