/*
 * Two platforms: Windows is 0 (the enum's default value) and Linux is 1.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public enum PlatformWindowsLinux
    {
        Windows,
        Linux
    }
}
