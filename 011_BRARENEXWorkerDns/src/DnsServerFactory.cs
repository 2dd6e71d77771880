/*
 * Chooses the DnsServerBase implementation for a server type name: both SimpleDns provider values
 * return a new SimpleDnsV7, and any other name throws.
 */
using System;
using System.Runtime.CompilerServices;
using BRARENEX.Common.Constants;

namespace BRARENEX.Worker.Dns
{
    public static class DnsServerFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DnsServerBase Create(string dnsServerType)
        {
            // A null name becomes empty and fails into the default throw.
            switch ((dnsServerType ?? "").ToUpperInvariant())
            {
                case Providers.SimpleDns:
                case Providers.SimpleDns8:
                    return new SimpleDnsV7();
                default:
                    throw new Exception("Missing DNS server implementation: " + dnsServerType);
            }
        }
    }
}
