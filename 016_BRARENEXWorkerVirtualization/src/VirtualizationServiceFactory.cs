using BRARENEX.Worker.Virtualization.Interface;
using BRARENEX.Common.Constants;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace BRARENEX.Worker.Virtualization
{
    public class VirtualizationServiceFactory
    {

        /// <summary>
        /// Picks the back end by the type the input carries (017 Providers): "vmware" gives VMWare. Hyper-V has no
        /// back end in the build (HyperV.cs stays out, see README).
        /// </summary>
        public static VirtualizationBase CreateVirtulizationServerObject(string type)
        {
            switch ((type ?? "").ToLowerInvariant())
            {
                case Providers.Vmware:
                    return new VMWare();
                default:
                    throw new System.Exception("Missing virtualization server implementation: " + type);
            }
        }
    }
}
