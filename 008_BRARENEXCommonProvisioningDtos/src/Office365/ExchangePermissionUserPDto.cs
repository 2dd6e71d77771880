/*
 * Extends an Exchange recipient entry with SamAccName and AutoMapping, both held as strings, so
 * callers parse AutoMapping themselves.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangePermissionUserPDto : ExchangeRecipientPDto
    {
        public string SamAccName { get; set; }
        public string AutoMapping { get; set; }
        public ExchangePermissionUserPDto() { }
        public ExchangePermissionUserPDto(string emailAddress, string displayName,
            string samAccName, string autoMapping)
        {
            SamAccName = samAccName;
            AutoMapping = autoMapping;
        }
    }
}
