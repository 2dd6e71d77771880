/*
 * Describes a new workflow on the server of SkypeServerSettingsPDto: its name, primary URI,
 * display number, line URI, description, active flag and queue name.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeCreateWorkflowPDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
        public string PrimaryUri { get; set; }
        public string DisplayNumber { get; set; }
        public string LineUri { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
        public string QueueName { get; set; }
    }
}
