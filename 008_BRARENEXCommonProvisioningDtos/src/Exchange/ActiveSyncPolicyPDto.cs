/*
 * Carries one ActiveSync policy as plain settable properties on StatusPDto: its name, whether it
 * is the default, device and password settings, and a set of booleans named with an Updated
 * suffix.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ActiveSyncPolicyPDto : StatusPDto
    {
        /// <summary>
        /// The Updated booleans are independent auto-properties; changing a setting does not touch
        /// its flag, so the two are set separately.
        /// </summary>
        public bool AllowNonProvisionableDevicesUpdated { get; set; }

        public bool DevicePasswordEnabledUpdated { get; set; }
        public bool AlphanumericDevicePasswordRequiredUpdated { get; set; }
        public bool MaxInactivityTimeDeviceLockUpdated { get; set; }
        public bool MinDevicePasswordLengthUpdated { get; set; }
        public bool PasswordRecoveryEnabledUpdated { get; set; }
        public bool RequireDeviceEncryptionUpdated { get; set; }
        public bool AttachmentsEnabledUpdated { get; set; }
        public bool AllowSimpleDevicePasswordUpdated { get; set; }
        public bool DevicePasswordExpirationUpdated { get; set; }
        public bool DevicePasswordHistoryUpdated { get; set; }
        public bool DevicePolicyRefreshIntervalUpdated { get; set; }

        public bool AllowNonProvisionableDevices { get; set; }
        
        public bool DevicePasswordEnabled { get; set; }
        public bool AlphanumericDevicePasswordRequired { get; set; }
        /// <summary>
        /// Lock time, minimum length, expiration and history are held as strings, so no numeric
        /// range or format is checked in this class.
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
