/*
 * Holds a named workflow and its Enabled flag, under the server settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowStatusPDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
        public bool Enabled { get; set; }
    }
}
