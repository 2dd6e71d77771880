/*
 * Describes one Exchange recipient by its address, names, directory identifiers, recipient type
 * and two flags. The list DTOs hold it, and the permission user type extends it.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    using Newtonsoft.Json;

    public class ExchangeRecipientPDto
    {
        public ExchangeRecipientPDto()
        { }

        /// <summary>
        /// The sender display name argument is stored as DisplayName. Name, DistinguishedName and
        /// the other fields keep their defaults.
        /// </summary>
        public ExchangeRecipientPDto(string emailAddress, string senderDisplayName)
        {
            EmailAddress = emailAddress;
            DisplayName = senderDisplayName;
        }

        public string EmailAddress { get; set; }

        public string DisplayName { get; set; }

        public string Name { get; set; }

        public string DistinguishedName { get; set; }

        public string SamAccountName { get; set; }

        public string RecipientType { get; set; }

        public bool IsExcludedFromServingHierarchy { get; set; }

        public bool IsActiveSyncEnabled { get; set; }
    }
}
