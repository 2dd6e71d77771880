/*
 * Virtual machine state strings as constants. Unknown appears in two casings, and each is a
 * separate value for case-sensitive comparison.
 */
namespace BRARENEX.Common.Constants
{
    public class VirtualMachineStates
    {
        public const string PoweredOff = "OFF";
        public const string Saved = "SAVED";
        public const string Unknown = "UNKNOWN";
        public const string UnknownInCamelCase = "Unknown";
        public const string Suspended = "SUSPENDED";
        public const string Failed = "FAILED";
        public const string Queued = "QUEUED";
        public const string Paused = "PAUSED";
        public const string Running = "RUNNING";

        /// <summary>
        /// These lower-case values differ from PoweredOff and Running above.
        /// </summary>
        public const string StoppedIaas = "off";
        public const string RunningIaas = "started";
        public const string Success = "Success";
    }
}
