// Stand-in for the PowerShell runtime: the cloud services' sign-in cmdlets. Each checks the credential against the
// admin set for the tenant (the domain of the user name, or -TenantId) in admins.txt, and the runspace then
// talks to that tenant's state.
using System.Collections.Generic;
using System.Management.Automation.Engine;

namespace System.Management.Automation.Handlers
{
    internal static class Connect
    {
        [CmdletHandler("Connect-MsolService", "Connect-SPOService", "Connect-AzureRmAccount")]
        static IEnumerable<object> SignIn(Call call)
        {
            if (!(Values.Unwrap(call["Credential"]) is PSCredential credential))
                return call.Error(call.Name + ": the Credential parameter is missing.", ErrorCategory.InvalidArgument, null);
            var user = credential.UserName;
            var tenant = call["TenantId"] != null ? Values.Text(call["TenantId"]) : user.Substring(user.IndexOf('@') + 1);
            call.Session.Connection = Connections.SignIn(tenant, credential);
            return new object[0];
        }
    }
}
