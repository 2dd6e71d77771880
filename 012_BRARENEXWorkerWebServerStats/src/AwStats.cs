using System.Runtime.CompilerServices;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.Shared;

namespace BRARENEX.Worker.WebServer.Stats
{
    public class AwStats : WebStatsBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AwStats()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateStatsSite(WebStatPDto statsPDto)
        {
            // Returns null rather than a status, so callers of this type must treat a null
            // StatusPDto as a possible result.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteStatsSite(WebStatPDto statsPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatSiteInfoPDto GetStatsSiteInfo(WebStatPDto statsPDto)
        {
            // No info object is built; callers get null for every site.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateSiteStats(WebStatPDto statsPDto)
        {
            return null;
        }
    }
    /// <summary>
    /// Shared contract for statistics tools; all four operations take the same WebStatPDto
    /// describing the site.
    /// </summary>
    public abstract class WebStatsBase
    {
        protected BRARENEX.Common.Logging.HcLogger _log;

        public abstract StatusPDto CreateStatsSite(WebStatPDto statsManager);

        public abstract StatusPDto UpdateSiteStats(WebStatPDto statsManager);

        public abstract StatusPDto DeleteStatsSite(WebStatPDto statsManager);

        public abstract StatSiteInfoPDto GetStatsSiteInfo(WebStatPDto statsManager);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WebStatsBase()
        {
        }
    }
    public static class WebStatsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WebStatsBase Create(string statsType)
        {
            // Every statsType, including null or empty, yields null here, so callers must check
            // the result before calling any stats operation on it.
            return null;
        }
    }
}
