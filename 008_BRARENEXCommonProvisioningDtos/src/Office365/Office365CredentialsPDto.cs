/*
 * Groups a user, password, host and tenant id as plain settable properties with no logic.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CredentialsPDto
    {
        public string User { get; set; }

        public string Password { get; set; }

        public string Host { get; set; }

        public string TenantId { get; set; }
    }
}
