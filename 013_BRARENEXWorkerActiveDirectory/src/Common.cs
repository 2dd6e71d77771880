using System.DirectoryServices;

namespace BRARENEX.Worker.ActiveDirectory
{
    /// <summary>
    /// Property access on a directory entry. Under Mono every value reads back as a string.
    /// </summary>
    public static class Common
    {
        public static bool HasProperty(ref DirectoryEntry entry, string propertyName)
        {
            return entry.Properties.Contains(propertyName) && entry.Properties[propertyName].Count > 0;
        }

        /// <summary>
        /// The first value of the property as text, or null when the entry has none.
        /// </summary>
        public static string GetProperty(ref DirectoryEntry entry, string propertyName)
        {
            return HasProperty(ref entry, propertyName) ? entry.Properties[propertyName][0].ToString() : null;
        }
    }
}
