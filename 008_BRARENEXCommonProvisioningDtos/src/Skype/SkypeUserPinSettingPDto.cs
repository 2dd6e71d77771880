/*
 * Carries a user's Skype PIN and its state (whether it is set or locked out, plus last change and
 * expiry times kept as strings) alongside server settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserPinSettingPDto : SkypeServerSettingsPDto
    {
        public string UserName { get; set; }
        public string Pin { get; set; }
        public bool IsPinSet { get; set; }
        public bool IsLockedOut { get; set; }
        public string LastPinChangeTime { get; set; }
        public string PinExpirationTime { get; set; }
    }
}
