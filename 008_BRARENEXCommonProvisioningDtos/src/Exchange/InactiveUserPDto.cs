/*
 * Describes an inactive user; LastLogonTime is kept as a string, not parsed.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class InactiveUserPDto
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string LastLogonTime { get; set; }
    }
}
