namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// All four flags are plain bools, so any flag left unset is sent as false, which turns that
    /// federation option off.
    /// </summary>
    public class SkypeOnlineFederationSettingsPDto : SkypeOnlineSettingsPDto
    {
        //
        // Summary:
        //     Gets or sets a value indicating whether [allow federated users].
        //
        // Value:
        //     true if [allow federated users]; otherwise, false.
        public bool AllowFederatedUsers { get; set; }
        //
        // Summary:
        //     Gets or sets a value indicating whether [allow public users].
        //
        // Value:
        //     true if [allow public users]; otherwise, false.
        public bool AllowPublicUsers { get; set; }
        //
        // Summary:
        //     Gets or sets a value indicating whether [treat discovered partners as unverified].
        //
        // Value:
        //     true if [treat discovered partners as unverified]; otherwise, false.
        public bool TreatDiscoveredPartnersAsUnverified { get; set; }
        //
        // Summary:
        //     Gets or sets a value indicating whether [shared sip address space].
        //
        // Value:
        //     true if [shared sip address space]; otherwise, false.
        public bool SharedSipAddressSpace { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsPartnerDiscoveryEnabled { get; set; }
        public string AllowedDomainMode { get; set; }
    }
}
