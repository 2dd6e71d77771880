using BRARENEX.Worker.ExchangeServer.Generic;
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Security.Cryptography;

namespace BRARENEX.Worker.ExchangeServer.PS
{
    public partial class HCRemotePowerShell : ExchangeBase, IDisposable
    {
        
    }
}
