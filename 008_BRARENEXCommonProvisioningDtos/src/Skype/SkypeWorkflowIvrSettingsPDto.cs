/*
 * Holds an IsIvr flag and a question, as SkypeResponseGroupQuestionPDto, for the named workflow.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowIvrSettingsPDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
        public bool IsIvr { get; set; }
        public SkypeResponseGroupQuestionPDto Question { get; set; }
    }
}
