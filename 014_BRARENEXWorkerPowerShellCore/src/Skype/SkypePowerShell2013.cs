/*
 * Adds no members; all behaviour comes from SkypePowerShellBase.
 */
using System.Management.Automation.Runspaces;

namespace BRARENEX.Worker.PowerShellCore.Skype
{
    public class SkypePowerShell2013 : SkypePowerShellBase
    {
    }
}
