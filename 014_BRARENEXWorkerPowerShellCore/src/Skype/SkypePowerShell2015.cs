/*
 * Declares a subclass that adds no members, so all behavior comes from SkypePowerShellBase.
 */
namespace BRARENEX.Worker.PowerShellCore.Skype
{
    public class SkypePowerShell2015 : SkypePowerShellBase
    {
    }
}
