/*
 * Holds a named workflow's general settings (display number, line URI, description, language and
 * time zone) under the server settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowGeneralSettingsPDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
        public string DisplayNumber { get; set; }
        public string LineUri { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
        public string TimeZone { get; set; }
    }
}
