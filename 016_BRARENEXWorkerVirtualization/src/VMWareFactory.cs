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
        public static VMWareBase Create(int wmiVersion)
        {
                // Every input, including any wmiVersion, gets null here, so callers must handle a
                // null handler before using it.
                return null;
        }
    }
}
