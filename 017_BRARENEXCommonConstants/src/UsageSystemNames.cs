/*
 * Defines lowercase names that tell allocated usage apart from consumed usage.
 */
namespace BRARENEX.Common.Constants
{
    public class UsageSystemNames
    {
        public const string Allocated = "allocated";
        public const string Consumed = "consumed";
    }
}
