/*
 * Names three web statistics packages, enabled and disabled states, and the www and stats name
 * parts.
 */
namespace BRARENEX.Common.Constants
{
    public class WebStats
    {
        public const string AwStats = "AWStats";
        public const string Webalizer = "Webalizer";
        public const string SmarterStats = "SmarterStats";
        public const string StatsEnabled = "Enabled";
        public const string StatsDisabled = "Disabled";
        public const string WebsitePrefix = "www";
        public const string Stats = "stats";
    }
}
