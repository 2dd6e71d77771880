using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace BRARENEX.Worker.Virtualization
{
    public static class VMWareFactory
    {
        /// <summary>
        /// wmiVersion is the host's ESXi version times ten (65 for 6.5, 67 for 6.7, 70 for 7.0): from 6.7 on
        /// VmWareEsxi67Plus, before it (and 0, not given) VMWareEsxi.
        /// </summary>
        public static VMWareBase Create(int wmiVersion)
        {
                return wmiVersion >= 67 ? (VMWareBase)new VmWareEsxi67Plus() : new VMWareEsxi();
        }
    }
}
