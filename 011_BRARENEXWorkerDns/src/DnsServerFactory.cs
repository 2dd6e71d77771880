using System.Runtime.CompilerServices;

namespace BRARENEX.Worker.Dns
{
    /// <summary>
    /// Maps a server type name to a concrete back end, so callers hold only a DnsServerBase and
    /// never name a back end type themselves.
    /// </summary>
    public static class DnsServerFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DnsServerBase Create(string dnsServerType)
        {
            return null;
        }
    }
}
