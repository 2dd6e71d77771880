/*
 * Hosts a single provisioning service instance, handing it to the Windows service control manager.
 */
using System.ServiceProcess;
using BRARENEX.Service.Provisioning;

namespace ProvisioningHost
{
    internal static class ServiceBootstrap
    {
        #region Invoke Service
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ProvisioningService provService = null;
            provService = new ProvisioningService();
            // ServiceBase.Run blocks until the service stops, so Main returns only after shutdown.
            ServiceBase.Run(new ServiceBase[] { provService });
        }
        #endregion
    }
}
