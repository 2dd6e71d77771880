/*
 * Describes one email address, with flags for primary and external use, plus the status fields of
 * its base type.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class EmailAddressPDto : StatusPDto
    {
        public EmailAddressPDto()
        { }

        public EmailAddressPDto(string emailAddress, bool isPrimary)
        {
            EmailAddress = emailAddress;
            // With this overload, IsExternal keeps its default of false.
            IsPrimary = isPrimary;
        }

        public EmailAddressPDto(string emailAddress, bool isPrimary, bool isExternal)
        {
            EmailAddress = emailAddress;
            IsPrimary = isPrimary;
            IsExternal = isExternal;
        }

        public string EmailAddress { get; set; }

        public bool IsPrimary { get; set; }

        public bool IsExternal { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null until it is assigned.
        /// </summary>
        public string ProtocolPrefix { get; set; }
    }
}
