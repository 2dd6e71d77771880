namespace BRARENEX.Common.Provisioning.Dtos
{
    /// <summary>
    /// The manager provisioning instructions
    /// </summary>
    public class ManagerPDto
    {
        /// <summary>
        /// No field is validated or required.
        /// </summary>
        public string DistinguishedName { get; set; } // admin
        public string Email { get; set; }
        public string DisplayName { get; set; } // admin
    }
}
