namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// Location policy provisioning data transfer object.
    /// </summary>
    public class LocationPolicyPDto
    {
        /// <summary>
        /// Location policy name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Specifies whether clients are allowed to call
        /// emergency numbers with enhanced emergency services.
        /// </summary>
        public bool EnhancedEmergencyServicesEnabled { get; set; }
        /// <summary>
        /// Sets a warning level for users trying to set incomplete or 
        /// invalid location information on their Location Information Service (LIS) database entry.
        /// </summary>
        public string LocationRequired { get; set; }
        /// <summary>
        /// Plain bool with no nullable form, so a payload that omits it reads as false. That is the
        /// same as an explicit false and cannot be told apart from one. It sits beside
        /// EnhancedEmergencyServicesEnabled and LocationRequired, and callers that compare or copy
        /// location policies should carry all three together.
        /// </summary>
        public bool UseLocationForE911Only { get; set; }
        /// <summary>
        /// Specifies the corresponding PSTN usage for the location policy.
        /// Get-CsPstnUsage can be used to verify existing PSTN usages defined in the environment.
        /// New-CsPstnUsage can be used to create new PSTN usages.
        /// </summary>
        public string PstnUsage { get; set; }
        /// <summary>
        /// Specifies the dial string for the emergency call.
        /// </summary>
        public string EmergencyDialString { get; set; }
        /// <summary>
        /// Specifies the normalization mask that will be applied to emergency calls.
        /// </summary>
        public string EmergencyDialMask { get; set; }
        /// <summary>
        /// Specifies the Uniform Resource Identifier (URI) for the
        /// response group to notify when the emergency call is made.
        /// </summary>
        public string NotificationUri { get; set; }
        /// <summary>
        /// Specifies the Uniform Resource Identifier (URI) to be used for joining emergency calls.
        /// </summary>
        public string ConferenceUri { get; set; }
        /// <summary>
        /// Specifies the mode the emergency call conference will be offered in.
        /// </summary>
        public string ConferenceMode { get; set; }
    }
}
