namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    /// <summary>
    /// Archiving policy provisioning data transfer object. Both flags default to false, so a
    /// payload that omits them archives neither internal nor external conversations.
    /// </summary>
    public class ArchivingPolicyPDto
    {
        /// <summary>
        /// Policy name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Policy friendly name.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Specifies whether conversations that occur inside your organization are archived.
        /// </summary>
        public bool ArchiveInternal { get; set; }
        /// <summary>
        /// Specifies whether conversations that occur between members of
        /// your organization and external participants are archived.
        /// </summary>
        public bool ArchiveExternal { get; set; }
    }
}
