namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    /// <summary>
    /// List Object mode of an OU (ObjectDn) or of the server; input and result alike.
    /// </summary>
    public class ADOrganizationListObjectModePDto : ActiveDirectorySettingsPDto
    {
        public string ObjectDn { get; set; }
        public bool EnableMode { get; set; }
    }
}
