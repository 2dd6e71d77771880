/*
 * Five routing method names, each value spelled exactly as its member name.
 */
namespace BRARENEX.Common.Constants
{
    public static class RoutingMethod
    {
        public const string LongestIdle = "LongestIdle";
        public const string Serial = "Serial";
        public const string Parallel = "Parallel";
        public const string RoundRobin = "RoundRobin";
        public const string Attendant = "Attendant";
    }
}
