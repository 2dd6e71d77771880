/*
 * Holds the Active Directory object string under Resources.ActiveDirectory.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class ActiveDirectory
        {
            public const string ActiveDirectoryObjects = "activedirectoryobjects";
        }
    }
}
