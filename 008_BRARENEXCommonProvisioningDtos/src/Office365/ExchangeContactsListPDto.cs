/*
 * Defines JSON-mapped data objects for Exchange mail contacts: a settings object with lookup
 * fields, a contact that extends it with identity fields, and a list wrapper that pairs a status
 * with counts and contacts. ExchangeContactPDto inherits every settings field, so one contact
 * serializes both sets of keys. The list type holds its contacts as an array under its own
 * Contacts key.
 */
using BRARENEX.Common.Provisioning.Dtos;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeContactSettingPDto : ExchangeOrganizationPDto
    {
        [JsonProperty("ContactName")]
        public string ContactName { get; set; }

        [JsonProperty("ExternalEmailAddress")]
        public string ExternalEmailAddress { get; set; }

        [JsonProperty("InternalEmailAddress")]
        public string InternalEmailAddress { get; set; }

        [JsonProperty("EmailID")]
        public string EmailID { get; set; }

        [JsonProperty("FirstName")]
        public string FirstName { get; set; }

        [JsonProperty("LastName")]
        public string LastName { get; set; }

        /// <summary>
        /// The key string is the wire name, so editing it changes the JSON field that is read and
        /// written, whatever the property is called.
        /// </summary>
        [JsonProperty("SearchCritera")]
        public string SearchCritera { get; set; }

        [JsonProperty("CriteriaValue")]
        public string CriteriaValue { get; set; }

        [JsonProperty("Contacts")]
        public string Contacts { get; set; }

        public ExchangeContactSettingPDto() : base() { }

        /// <summary>
        /// Sets only ExternalEmailAddress, and every other field stays null.
        /// </summary>
        public ExchangeContactSettingPDto(string externalEmailAdress) : base()
        {
            this.ExternalEmailAddress = externalEmailAdress;
        }
    }

    public class ExchangeContactPDto : ExchangeContactSettingPDto
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }


        /// <summary>
        /// Serialized as PrimarySmtpAddress, not under the property name; e.g. new
        /// ExchangeContactPDto("a", "x@y", "A", "a@z") writes "PrimarySmtpAddress": "a@z".
        /// </summary>
        [JsonProperty("PrimarySmtpAddress")]
        public string PrimaryEmailAddress { get; set; }

        [JsonProperty("DistinguishedName")]
        public string DistinguishedName { get; set; }

        [JsonProperty("ADSyncUser")]
        public string ADSyncUser { get; set; }

        public ExchangeContactPDto() : base() { }

        public ExchangeContactPDto(string name, string externalEmailAddress, string displayName, string primarySmtpAddress) : base(externalEmailAddress)

        {
            this.Name = name;
            this.DisplayName = displayName;
            this.PrimaryEmailAddress = primarySmtpAddress;
        }
    }

    public class ExchangeContactsListPDto : StatusPDto
    {
        /// <summary>
        /// Counts are kept as strings, so they must be parsed before any arithmetic.
        /// </summary>
        [JsonProperty("RecordCount")]
        public string RecordCount { get; set; }
        [JsonProperty("DisabledContactsCount")]
        public string DisabledContactsCount { get; set; }
        [JsonProperty("Contacts")]
        public List<ExchangeContactPDto> ContactsList { get; set; }

        public ExchangeContactsListPDto() : base() { }
    }
}
