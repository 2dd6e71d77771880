namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// PIN policy provisioning data transfer object. Some counts only mean something with their
    /// switch: MaximumLogonAttempts goes with SetMaximumLogonAttempts, and PINLifetime goes with
    /// EnablePinExpiration. Omitted ints default to 0 and omitted bools to false, so a count of 0
    /// cannot be told apart from an unset one.
    /// </summary>
    public class PinPolicyPDto
    {
        /// <summary>
        /// PIN policy name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// PIN policy friendly name.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Specifies the minimum number of characters that
        /// the PIN for the user account must include.
        /// </summary>
        public int MinPasswordLength { get; set; }
        public bool ArchiveExternal { get; set; }
        /// <summary>
        /// Specifies that the user account is locked after 
        /// a set number of failed logon attempts.
        /// </summary>
        public bool SetMaximumLogonAttempts { get; set; }
        /// <summary>
        /// Specifies the number of failed logon attempts
        /// that are allowed before the account is locked.
        /// </summary>
        public int MaximumLogonAttempts { get; set; }
        /// <summary>
        /// Specifies that user logon accounts can expire after a set number of days.
        /// </summary>
        public bool EnablePinExpiration { get; set; }
        /// <summary>
        /// Specifies the number of days after which the user PIN account will expire.
        /// </summary>
        public int PINLifetime { get; set; }
        /// <summary>
        /// Specifies the number of new PINs that must be created before a user can reuse an old PIN.
        /// </summary>
        public int PINHistoryCount { get; set; }
        /// <summary>
        /// Specifies whether or not users can create PINs
        /// that match a common pattern, such as "1111" or “1234.”
        /// </summary>
        public bool AllowCommonPatterns { get; set; }
    }
}
