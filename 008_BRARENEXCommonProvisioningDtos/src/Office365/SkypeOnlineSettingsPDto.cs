using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// Base for messaging requests; it inherits StatusPDto, so requests and replies share the
    /// status fields.
    /// </summary>
    public class SkypeOnlineSettingsPDto : StatusPDto
    {
        public string TenantId { get; set; }
        public string PrimaryDomain { get; set; }
        /// <summary>
        /// The Username of an Office365 Admin account
        /// </summary>
        public string AdminUserName { get; set; }
        /// <summary>
        /// The password of an Office365 Admin account
        /// </summary>
        public string AdminUserPassword { get; set; }
        [IgnoreDataMember]
        public string AdminPassword { get { return AdminUserPassword; } set { AdminUserPassword = value; } }
        public string Identity { get; set; }
    }
}
