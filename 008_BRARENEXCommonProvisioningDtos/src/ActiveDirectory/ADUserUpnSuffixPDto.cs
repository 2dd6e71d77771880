/*
 * Pairs a user's distinguished name with a UPN on the shared settings base.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ADUserUpnSuffixPDto : ActiveDirectorySettingsPDto
    {
        public string UserDN { get; set; }
        public string UserUPN { get; set; }
    }
}
