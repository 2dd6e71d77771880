/*
 * Names the workflow to delete on the server of SkypeServerSettingsPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowDeletePDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
    }
}
