/*
 * Holds a named workflow's hold music: a flag for the default music, and a music file.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeWorkflowMusicOnHoldSettingsPDto : SkypeServerSettingsPDto
    {
        public string WorkflowName { get; set; }
        public bool IsDefaultMusicOnHold { get; set; }
        public string MusicFile { get; set; }
    }
}
