/*
 * Holds settings shared by Exchange group requests, on top of ExchangeOrganizationPDto: list name,
 * email address, distribution flag, moderator, member, search criteria, managers, groups and an
 * administrator member list.
 */
using BRARENEX.Common.Constants;
using Newtonsoft.Json;




namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeGroupSettingPDto : ExchangeOrganizationPDto
    {
        #region

        public ExchangeGroupSettingPDto()
        {
        }

        /// <summary>
        /// Sets only ListName and EmailAddress, while the base part is built by its parameterless
        /// constructor and all other fields keep their defaults.
        /// </summary>
        public ExchangeGroupSettingPDto(string listName, string emailAddress)
        {
            ListName = listName;
            EmailAddress = emailAddress;
        }

        #endregion
        #region Public Properties

        [Logging("ListName")]
        public string ListName { get; set; }

        public string ModeratorAddress { get; set; }

        [Logging("EmailAddress")]
        public string EmailAddress { get; set; }

        [Logging("IsDistribution")]
        public bool IsDistribution { get; set; }

        public string MemberAddress { get; set; }

        public string SearchCritera { get; set; }

        public string CriteriaValue { get; set; }

        public string ManagedBy { get; set; }

        public string Groups { get; set; }
        public MemberListPDto Administrators { get; set; }

        #endregion
    }	
}
