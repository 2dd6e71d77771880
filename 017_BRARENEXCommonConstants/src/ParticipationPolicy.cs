/*
 * Two participation policy values, Informal and Formal, as plain strings.
 */
namespace BRARENEX.Common.Constants
{
    public static class ParticipationPolicy
    {
        public const string Informal = "Informal";
        public const string Formal = "Formal";
    }
}
