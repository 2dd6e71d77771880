/*
 * Extends StatusPDto with one flag telling whether scripting is installed.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ScriptingStatusPDto : StatusPDto
    {
        public bool ScriptingInstalled { get; set; }
    }
}
