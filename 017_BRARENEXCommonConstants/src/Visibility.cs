/*
 * Two lower-case visibility scopes: all users, or only oneself.
 */
namespace BRARENEX.Common.Constants
{
    public static class Visibility
    {
        public const string AllUsers = "allusers";
        public const string Myself = "myself";
    }
}
