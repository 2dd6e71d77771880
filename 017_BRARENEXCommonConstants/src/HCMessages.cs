/*
 * Failure message texts for the farm connection check and for subsite creation and deletion.
 */
namespace BRARENEX.Common.Constants
{
	public static class HCMessages
	{
		public const string ConnectivityFailed = "Could not connect to the SharePoint farm.";
		public const string SubSiteCreationFailed = "The subsite could not be created.";
		public const string SubSiteDeletionFailed = "The subsite could not be deleted.";
	}
}
