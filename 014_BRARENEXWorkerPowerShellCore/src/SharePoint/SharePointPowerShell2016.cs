/*
 * Verifies a SharePoint PowerShell connection on demand: a missing or faulted runspace is
 * reopened, and unless a fresh successful check is cached, Get-SPSite is run and its error state
 * decides whether to reopen again.
 */
using BRARENEX.Common.Constants;
using System;
using BRARENEX.Worker.PowerShellCore;

namespace BRARENEX.Worker.PowerShellCore.SharePoint
{
    public class SharePointPowerShell2016 : SharePointPowerShellBase
    {
        public SharePointPowerShell2016(BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointServerSettingsPDto settings) : base(settings)
        {
        }

        public override void Connect()
        {
            try
            {
                if (runspace == null || ConnectionError)
                    OpenRunspace();

                if (LastConnectionCheckValue && TimeDifference(LastConnectionCheck) < 5)
                    return;

                var invocationCommand = @"Get-SPSite";
                var isConnectionOpen = PowerShell.AddScript(invocationCommand).Invoke();

                if (IsPowerShellError(isConnectionOpen, PowerShell.Streams.Error))
                    BuildError(PowerShell.Streams.Error);

                // Reopens after a failed probe so the next call starts from a new runspace, though
                // LastConnectionCheckValue still records this failure.
                if (PowerShell.HadErrors)
                    OpenRunspace();

                LastConnectionCheckValue = !PowerShell.HadErrors;
                LastConnectionCheck = DateTime.Now;
            }
            catch (Exception ex)
            {
                // Exceptions never leave Connect from the try block; the runspace is rebuilt
                // instead.
                OpenRunspace();
            }
        }
    }
}
