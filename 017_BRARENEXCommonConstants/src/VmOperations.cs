/*
 * Operation and status strings as constants. CreateVM and CreateVirtualMachine differ in both text
 * and case, and Failed is the only status here in lower case.
 */
namespace BRARENEX.Common.Constants
{
    public class VmOperations
    {
        public const string WaitForCompletion = "WaitForCompletion";
        public const string CopyVHD = "CopyVHD";
        public const string importVHD = "ImportVHD";
        public const string CreateVM = "CreateVM";
        public const string CreateVirtualMachine = "createvirtualmachine";
        public const string Queued = "Queued";
        public const string Completed = "Completed";
        public const string Running = "Running";
        public const string Unknown = "Unknown";
        public const string Stopping = "Stopping";
        public const string Suspended = "Suspended";
        public const string Off = "Off";
        public const string Migrating = "Migrating";
        /// <summary>
        /// Lower-case, unlike VirtualMachineStates.Failed, which is upper-case.
        /// </summary>
        public const string Failed = "failed";

        /// <summary>
        /// The member name is shorter than its value, which also contains the word Failover.
        /// </summary>
        public const string AddMachineToCluster = "AddMachineToFailoverCluster";

        public const string AddVlan = "AddVlan";
    }
}
