/*
 * Defines JSON-mapped data objects for Exchange groups: a settings object with list, moderator,
 * member and search fields, a distribution group that adds an admin and a type, and a list wrapper
 * that carries a status. The four-argument group constructor forwards listName and emailAddress to
 * the two-argument settings constructor before setting its own fields.
 */
using BRARENEX.Common.Provisioning.Dtos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeGroupSettingPDto: ExchangeOrganizationPDto
    {
        [JsonProperty("ListName")]
        public string ListName { get; set; }

        [JsonProperty("ModeratorAddress")]
        public string ModeratorAddress { get; set; }

        [JsonProperty("EmailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// A bool, so a missing key deserializes as false rather than null.
        /// </summary>
        [JsonProperty("IsDistribution")]
        public bool IsDistribution { get; set; }

        [JsonProperty("MemberAddress")]
        public string MemberAddress { get; set; }

        public ExchangeGroupSettingPDto() : base() { }

        public ExchangeGroupSettingPDto(string listName, string emailAddress)
        {
            this.ListName = listName;
            this.ModeratorAddress = emailAddress;
        }

        [JsonProperty("SearchCritera")]
        public string SearchCritera { get; set; }

        [JsonProperty("CriteriaValue")]
        public string CriteriaValue { get; set; }

        [JsonProperty("ManagedBy")]
        public string ManagedBy { get; set; }

        [JsonProperty("Groups")]
        public string Groups { get; set; }
    }

    public class ExchangeDistributionGroupPDto: ExchangeGroupSettingPDto
    {
        [JsonProperty("ListAdmin")]
        public string ListAdmin { get; set; }

        [JsonProperty("Type")]
        public string Type { get; set; }

        public ExchangeDistributionGroupPDto() : base() { }

        public ExchangeDistributionGroupPDto(string listName, string emailAddress,string listAdmin,string type) :base(listName,emailAddress)
        {
            this.ListAdmin = listAdmin;
            this.Type = type;
        }
    }

    public class ExchangeDistributionGroupListPDto: StatusPDto
    {
        public ExchangeDistributionGroupListPDto() : base() { }
        /// <summary>
        /// Has no JsonProperty attribute, so its JSON key follows the property name under the
        /// serializer's naming rules. It stays null until assigned.
        /// </summary>
        public List<ExchangeDistributionGroupPDto> GroupList { get; set; }
    }
}
