/*
 * Skype server settings plus the welcome message of one workflow, named by id and name, given as
 * text or a recording file.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class WelcomeMessageSettingsPDto : SkypeServerSettingsPDto
    {
        public int WorkflowId { get; set; }
        public string WorkflowName { get; set; }
        public bool IsWelcomeMessage { get; set; }
        public bool IsMessageText { get; set; }
        public string WelcomeText { get; set; }
        public string RecordingFile { get; set; }
    }
}
