/*
 * Describes one ActiveSync mailbox policy: its name, whether it is the default, and its settings,
 * each paired with a bool flag ending in Updated. Yes/no settings are bools, while the inactivity,
 * password length, expiration and history settings are held as strings, so no format or range is
 * checked here.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ActiveSyncPolicyPDto : StatusPDto
    {
        /// <summary>
        /// Every Updated flag starts true, so a newly built instance has all its settings marked as
        /// updated until a caller sets a flag to false.
        /// </summary>
        public bool AllowNonProvisionableDevicesUpdated { get; set; } = true;
        public bool DevicePasswordEnabledUpdated { get; set; } = true;
        public bool AlphanumericDevicePasswordRequiredUpdated { get; set; } = true;
        public bool MaxInactivityTimeDeviceLockUpdated { get; set; } = true;
        public bool MinDevicePasswordLengthUpdated { get; set; } = true;
        public bool PasswordRecoveryEnabledUpdated { get; set; } = true;
        public bool RequireDeviceEncryptionUpdated { get; set; } = true;
        public bool AttachmentsEnabledUpdated { get; set; } = true;
        public bool AllowSimpleDevicePasswordUpdated { get; set; } = true;
        public bool DevicePasswordExpirationUpdated { get; set; } = true;
        public bool DevicePasswordHistoryUpdated { get; set; } = true;
        public bool DevicePolicyRefreshIntervalUpdated { get; set; } = true;

        public bool AllowNonProvisionableDevices { get; set; }
        public bool DevicePasswordEnabled { get; set; }
        public bool AlphanumericDevicePasswordRequired { get; set; }
        /// <summary>
        /// Kept as text, so an empty or unparsable value passes through this type unchecked.
        /// </summary>
        public string MaxInactivityTimeDeviceLock { get; set; }
        public string MinDevicePasswordLength { get; set; }
        public bool PasswordRecoveryEnabled { get; set; }
        public bool RequireDeviceEncryption { get; set; }
        public bool AttachmentsEnabled { get; set; }
        public bool AllowSimpleDevicePassword { get; set; }
        public string DevicePasswordExpiration { get; set; }
        public string DevicePasswordHistory { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
    }
}
