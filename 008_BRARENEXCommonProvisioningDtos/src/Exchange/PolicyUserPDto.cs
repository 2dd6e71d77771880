/*
 * Status-carrying entry holding one recipient's email address and display name.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class PolicyUserPDto : StatusPDto
    {
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }

        public PolicyUserPDto()
        {
        }
    }
}
