namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    /// <summary>
    /// The domain's password settings. A MaxPasswordAgeDays of 0 means passwords never expire.
    /// </summary>
    public class ActiveDirectoryPasswordPropertiesPDto : ActiveDirectoryOrganizationPDto
    {
        public int MinPasswordLength { get; set; }
        public int PasswordHistoryCount { get; set; }
        public int MaxPasswordAgeDays { get; set; }
        public bool ComplexityEnabled { get; set; }
    }
}
