/*
 * Pairs a user with a policy name plus the shared Skype Online settings.
 */
using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineUserPolicyPDto : SkypeOnlineSettingsPDto
    {
        public string UserName { get; set; }
        public string PolicyName { get; set; }
        /// <summary>
        /// UserId only aliases UserName and is excluded from serialization.
        /// </summary>
        [IgnoreDataMember]
        public string UserId { get { return UserName; } set { UserName = value; } }
    }
}
