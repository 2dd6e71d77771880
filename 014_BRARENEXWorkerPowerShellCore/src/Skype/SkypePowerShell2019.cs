namespace BRARENEX.Worker.PowerShellCore.Skype
{
    /// <summary>
    /// Skype for Business 2019: the same cmdlets as 2015; the delegate, team and forwarding members
    /// (*S4B2019) are only called by the 2019 worker.
    /// </summary>
    public class SkypePowerShell2019 : SkypePowerShellBase
    {
    }
}
