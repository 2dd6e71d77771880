/*
 * Holds five Skype Online privacy switches; inheriting SkypeOnlineSettingsPDto lets the same
 * object also carry the tenant, admin credentials and identity.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlinePrivacyConfigPDto : SkypeOnlineSettingsPDto
    {
        public bool EnablePrivacyMode { get; set; }
        public bool AutoInitiateContacts { get; set; }
        public bool PublishLocationDataDefault { get; set; }
        public bool DisplayPublishedPhotoDefault { get; set; }
        public bool AllowSameDomainContactability { get; set; }
    }
}
