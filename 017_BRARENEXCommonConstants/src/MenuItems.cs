/*
 * Holds the string key that identifies the help heading menu item.
 */
namespace BRARENEX.Common.Constants
{
    public class MenuItems
    {
        public const string Help = "helpheading";
    }
}
