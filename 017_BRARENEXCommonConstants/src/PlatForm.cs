/*
 * Upper-case platform codes that distinguish Linux from Windows.
 */
namespace BRARENEX.Common.Constants
{
    public class PlatForm
    {
        public const string Linux = "LINUX";
        public const string Windows = "WINDOWS";
    }
}
