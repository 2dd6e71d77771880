using BRARENEX.Worker.Virtualization.Interface;
using BRARENEX.Worker.Virtualization.Xen;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace BRARENEX.Worker.Virtualization
{
    public class VirtualizationServiceFactory
    {

        /// <summary>
        /// type is not read; every call returns a new RemoteVMwareService.
        /// </summary>
        public static VirtualizationBase CreateVirtulizationServerObject(string type)
        {
            return new RemoteVMwareService();
        }
    }
}
