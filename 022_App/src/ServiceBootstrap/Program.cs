/*
 * Entry point that runs a ProvisioningService instance as a Windows service.
 */
namespace ServiceBootstrap
{
    using BRARENEX.Service.Provisioning;
    using System.Runtime.CompilerServices;
    using System.ServiceProcess;

    internal static class ServiceLauncher
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Main()
        {
            // Blocks here, dispatching service control requests, until the service stops.
            ServiceBase.Run(new ProvisioningService());
        }
    }
}
