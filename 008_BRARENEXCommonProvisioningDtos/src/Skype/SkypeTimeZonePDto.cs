/*
 * One Skype time zone: its name, display name and identifier.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeTimeZonePDto
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Id { get; set; }
    }
}
