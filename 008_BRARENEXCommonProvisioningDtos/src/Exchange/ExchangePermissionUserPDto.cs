/*
 * Extends a recipient entry with an account name and an auto-mapping value for a permission user.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePermissionUserPDto : ExchangeRecipientPDto
    {
        public ExchangePermissionUserPDto()
        { }

        /// <summary>
        /// The base constructor stores the email address and the display name. AutoMapping is kept
        /// as text, not as a bool.
        /// </summary>
        public ExchangePermissionUserPDto(string emailAddress, string displayName, string samAccName, string autoMapping)
            : base(emailAddress, displayName)
        {
            SamAccName = samAccName;
            AutoMapping = autoMapping;
        }

        /// <summary>
        /// This is separate from the inherited SamAccountName, and this constructor fills only this
        /// one.
        /// </summary>
        public string SamAccName { get; set; }

        public string AutoMapping { get; set; }
    }
}
