/*
 * Runs the process as a Windows service hosting one ProvisioningService; both status checks always
 * return true.
 */
using System.ServiceProcess;
using BRARENEX.Service.Provisioning;

namespace ServiceHost
{
    internal static class ServiceEntry
    {
        private static void Main()
        {
            // ServiceBase.Run blocks until the service stops and expects the Service Control
            // Manager to have started the process.
            ServiceBase.Run(new ServiceBase[] { new ProvisioningService() });
        }

        internal static bool IsSupported()
        {
            return true;
        }

        internal static bool IsReady()
        {
            return true;
        }
    }
}
