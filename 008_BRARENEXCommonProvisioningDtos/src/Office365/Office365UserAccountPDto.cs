/*
 * Defines two request shapes for user operations. The first is a full account with names,
 * location, domain type and nested license changes. The second is a smaller one for password
 * changes. Both inherit the shared settings base and set ForceChangePassword to true by default.
 * Tenant and user identifiers are plain strings that this code never checks.
 */
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365UserAccountPDto : Office365CspSettingsPDto
    {
        /// <summary>
        /// Starts as true, so any path that never assigns ForceChangePassword still asks for a
        /// password change.
        /// </summary>
        bool _forceChangePassword = true;


        public string UsageLocation { get; set; }

        public bool ForceChangePassword
        {
            get
            {
                return _forceChangePassword;
            }
            set
            {
                _forceChangePassword = value;
            }
        }
        public string Password { get; set; }

        [Exchange.Logging("DisplayName")]
        public string DisplayName { get; set; }
        [Exchange.Logging("FirstName")]
        public string FirstName { get; set; }

        public string UserId { get; set; }

        [Exchange.Logging("LastName")]
        public string LastName { get; set; }

        public string UserPrincipalName { get; set; }

        [Exchange.Logging("TenantId")]
        public string TenantId { get; set; }

        /// <summary>
        /// Comes from the constants namespace imported above.
        /// </summary>
        public Office365UserDomainType UserDomainType { get; set; }

        /// <summary>
        /// Nests both the licenses to add and those to remove, so one account request can carry its
        /// license changes.
        /// </summary>
        [Exchange.Logging("Licenses")]
        public Office365UserLicencesPDto Licenses { get; set; }
    }

    public class Office365UserPasswordPDto : Office365CspSettingsPDto
    {
        /// <summary>
        /// Same true default as the account type, kept separately here.
        /// </summary>
        bool _forceChangePassword = true;

        public bool ForceChangePassword
        {
            get
            {
                return _forceChangePassword;
            }
            set
            {
                _forceChangePassword = value;
            }
        }
        public string Password { get; set; }
        public string UserPrincipalName { get; set; }

        [Exchange.Logging("TenantId")]
        public string TenantId { get; set; }

        [Exchange.Logging("UserId")]
        public string UserId { get; set; }
    }
}
