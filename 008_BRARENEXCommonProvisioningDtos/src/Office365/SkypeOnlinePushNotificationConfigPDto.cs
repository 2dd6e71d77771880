/*
 * Adds one flag to the Skype Online settings: push notification service access.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlinePushNotificationConfigPDto : SkypeOnlineSettingsPDto
    {
        public bool PushNotificationServiceAccessEnabled { get; set; }
    }
}
