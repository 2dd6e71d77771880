namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// Persistent chat policy list provisioning data transfer object.
    /// </summary>
    public class PersistentChatPolicyListPDto : StatusPDto
    {
        /// <summary>
        /// Persistent chat policy configuration list.
        /// </summary>
        public System.Collections.Generic.List<PersistentChatPolicyPDto> PersistentChatPolicy;

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public PersistentChatPolicyListPDto() {}
    }
}
