/*
 * Status result carrying job identifiers, a machine GUID and a target disk path.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineOperationsStatusPDto : StatusPDto
    {

        public string LastJobId { get; set; }

        public string MachineGuid { get; set; }

        public string TargetVhdPath { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until it is assigned.
        /// </summary>
        public System.Collections.Generic.List<string> JobIds { get; set; }
    }
}
