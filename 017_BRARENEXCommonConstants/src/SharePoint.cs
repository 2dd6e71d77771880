/*
 * Defines SharePoint site, user and database storage size strings under Resources.SharePoint.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class SharePoint
        {
            //Product names

            public const string SharePointSites = "sharepointsites";
            public const string SharePointUsers = "sharepointusers";
            /// <summary>
            /// Carries no sharepoint prefix in its value.
            /// </summary>
            public const string DatabaseStorageSize="databasestoragesize";

        }
    }
}
