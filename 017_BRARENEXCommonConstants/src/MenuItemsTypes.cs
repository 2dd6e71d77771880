/*
 * Defines lowercase string codes for the three menu item types: navigation, configuration and
 * report.
 */
namespace BRARENEX.Common.Constants
{
    public class MenuItemsTypes
    {
        public const string MenuTypeNav = "nav";
        public const string MenuTypeConf = "config";
        public const string MenuTypeReport = "report";
    }
}
