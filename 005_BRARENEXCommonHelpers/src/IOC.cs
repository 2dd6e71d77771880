/*
 * Holds one process-wide Autofac container that callers assign and read.
 */
using Autofac;

namespace BRARENEX.Common.Helpers
{
    public static class IOC
    {
        public static IContainer Container { get; set; }
    }
}
