/*
 * A single call action constant whose value is Disconnect.
 */
namespace BRARENEX.Common.Constants
{
    public static class SkypeCallAction
    {
        public const string Disconnect = "Disconnect";
    }
}
