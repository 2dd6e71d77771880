/*
 * Describes one conferencing policy: name, description, IP audio and video switches, anonymous
 * participants in meetings and maximum meeting size. It carries no status fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class ConferencingPolicyPDto
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool AllowIPAudio { get; set; }
        public bool AllowIPVideo { get; set; }
        public bool AllowAnonymousParticipantsInMeetings { get; set; }
        public int MaxMeetingSize { get; set; }
    }
}
