/*
 * One upper-case flag string, CHANGEPROFILE.
 */
namespace BRARENEX.Common.Constants
{
    public static class SkypeUserConst
    {
        public const string ChangeSkypePolicyProfileId = "CHANGEPROFILE";
    }
}
