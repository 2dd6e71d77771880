namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// External access policy provisioning data transfer object. The four flags are independent of
    /// one another. Each bool defaults to false when the payload omits it.
    /// </summary>
    public class ExternalAccessPolicyPDto
    {
        /// <summary>
        /// Policy name that identifies this policy in the list.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Policy friendly name. It may be null when none is set.
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Specifies whether external access to share presence information
        /// with other domains is available for the user.
        /// </summary>
        public bool EnableFederationAccess { get; set; }
        
        /// <summary>
        /// Specifies whether external access to enable instant messaging
        /// with people using the Extensible Messaging and Presence Protocol
        /// (XMPP) is available for the user.
        /// </summary>
        public bool EnableXmppAccess { get; set; }
        
        /// <summary>
        /// Specifies whether external access to enable communication with
        /// Enterprise Edition external contacts is available for the user.
        /// </summary>
        public bool EnableOutsideAccess { get; set; }
        
        /// <summary>
        /// Specifies whether external access to enable communication with
        /// public IM providers is available for the user.
        /// </summary>
        public bool EnablePublicCloudAccess { get; set; }
    }
}
