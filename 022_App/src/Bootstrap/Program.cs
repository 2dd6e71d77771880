/*
 * Hosts one ProvisioningService as a Windows service under the service control manager.
 */
using System.ServiceProcess;

using BRARENEX.Service.Provisioning;

namespace Bootstrap
{
    static class ServiceLauncher
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Main()
        {
            // ServiceBase.Run blocks until the hosted service stops.
            ServiceBase.Run(new ServiceBase[]
            {
                new ProvisioningService()
            });
        }
    }
}
