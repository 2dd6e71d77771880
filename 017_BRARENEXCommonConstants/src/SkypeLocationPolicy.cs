/*
 * Two not-specified markers that differ in form: one is hyphenated lower-case, the other spaced
 * with a capital.
 */
namespace BRARENEX.Common.Constants
{
    public static class SkypeLocationPolicy
    {
        public const string LocationRequiredNotSpecified = "not-specified";
        public const string ConferenceModeNotSpecified = "Not specified";
    }
}
