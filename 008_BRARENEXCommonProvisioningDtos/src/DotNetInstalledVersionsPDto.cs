/*
 * Adds to StatusPDto a single string holding the installed .NET versions.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class DotNetInstalledVersionsPDto : StatusPDto
    {
        public string DotNetInstalledVersions { get; set; }
    }
}
