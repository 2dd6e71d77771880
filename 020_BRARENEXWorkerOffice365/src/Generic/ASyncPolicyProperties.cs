/*
 * Holds mobile device mailbox policy settings. Each setting is paired with a public flag ending in
 * "Updated" that starts false. Boolean settings default to true and text settings default to an
 * empty string. Setting a property never changes its flag, so a caller that assigns a value must
 * also set the matching flag itself.
 */
namespace BRARENEX.Worker.Office365.Generic
{
    public class ASyncPolicyProperties
    {
        public bool bAllowNonProvisionableDevicesUpdated = false;
        public bool AllowNonProvisionableDevices { get; set; } = true;

        public bool bDevicePasswordEnabledUpdated = false;
        public bool DevicePasswordEnabled { get; set; } = true;

        public bool bAlphanumericDevicePasswordRequiredUpdated = false;
        public bool AlphanumericDevicePasswordRequired { get; set; } = true;

        public bool bMaxInactivityTimeDeviceLockUpdated = false;
        /// <summary>
        /// The lock timeout is kept as text, not a number, so no parsing or range check happens
        /// here, and an empty string is the untouched default.
        /// </summary>
        public string MaxInactivityTimeDeviceLock { get; set; } = "";

        public bool bMinDevicePasswordLengthUpdated = false;
        public string MinDevicePasswordLength { get; set; } = "";

        public bool bPasswordRecoveryEnabledUpdated = false;
        public bool PasswordRecoveryEnabled { get; set; } = true;

        public bool bRequireDeviceEncryptionUpdated = false;
        public bool RequireDeviceEncryption { get; set; } = true;

        public bool bAttachmentsEnabledUpdated = false;
        public bool AttachmentsEnabled { get; set; } = true;

        public bool bAllowSimpleDevicePasswordUpdated = false;
        public bool AllowSimpleDevicePassword { get; set; } = true;

        public bool bDevicePasswordExpirationUpdated = false;
        /// <summary>
        /// Expiration and history are strings like the other numeric-looking settings, so their
        /// format is left entirely to whoever reads or writes them.
        /// </summary>
        public string DevicePasswordExpiration { get; set; } = "";

        public bool bDevicePasswordHistoryUpdated = false;
        public string DevicePasswordHistory { get; set; } = "";

        /// <summary>
        /// The refresh interval has only a private field and its flag, and this class exposes no
        /// property for reading or setting the value.
        /// </summary>
        private string devicePolicyRefreshInterval;
        public bool bDevicePolicyRefreshIntervalUpdated = false;
    }  
}
