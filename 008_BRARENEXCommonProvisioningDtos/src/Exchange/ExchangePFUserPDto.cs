/*
 * Describes a PF user entry as a user name, a display name and a permission string, added to the
 * inherited PF setting fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePFUserPDto : ExchangePFSettingPDto
    {
        public ExchangePFUserPDto()
        { }

        public ExchangePFUserPDto(string userName, string displayName, string permission)
        {
            UserName = userName;
            DisplayName = displayName;
            Permission = permission;
        }

        public string UserName { get; set; }

        public string DisplayName { get; set; }

        public string Permission { get; set; }
    }
}
