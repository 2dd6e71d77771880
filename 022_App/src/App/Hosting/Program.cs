/*
 * Hosts the provisioning Windows service by handing it to the service control manager.
 */
using System.ServiceProcess;
using BRARENEX.Service.Provisioning;

namespace App.Hosting
{
    internal static class ServiceEntryPoint
    {
        private static void Main()
        {
            ServiceBase.Run( new ServiceBase[] { new ProvisioningService() } );
        }
    }
}
