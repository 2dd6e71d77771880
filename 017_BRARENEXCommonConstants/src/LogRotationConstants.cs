/*
 * Supplies log rotation settings: a file pattern, the rotation criteria, zip naming and what
 * happens to old files.
 */
namespace BRARENEX.Common.Constants
{
    public class LogRotationConstants
    {
        #region Properties
        /// <summary>
        /// This is a wildcard pattern, not a bare extension like ZipExtension.
        /// </summary>
        public const string SearchExtension = "*.log";
        public const string Size = "SIZE";
        public const string Date = "DATE";
        public const string FileCount = "FILECOUNT";
        public const string Zip = "ZIP";
        public const string ZipExtension = ".zip";
        public const string Delete = "DELETE";
        public const string Move = "MOVE";
        #endregion
    }
}
