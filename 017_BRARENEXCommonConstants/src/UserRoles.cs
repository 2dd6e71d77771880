/*
 * Upper-case role names as string constants. Host, Reseller and Client share member names with
 * UserMasterRoles but hold different text, so the two sets never match under case-sensitive
 * comparison.
 */
namespace BRARENEX.Common.Constants
{
    public class UserRoles
    {
        public const string Host = "GLOBAL ADMIN";
        public const string Reseller = "RESELLER";
        public const string Client = "CLIENT";
        public const string SubAdmin = "SUBADMIN";
        public const string BillingSubAdmin = "BILLING SUB-ADMIN";
        public const string ProvisioningSubAdmin = "PROVISIONING SUB-ADMIN";
        public const string ServerSubAdmin = "SERVER SUB-ADMIN";
        public const string ApiSubAdmin = "API ADMIN";
        public const string GlobalSubAdmin = "GLOBAL SUB-ADMIN";
        public const string FTPUser = "FTPUSER";
        public const string OrganizationSubAdmin = "ORGANIZATION SUB-ADMIN";
    }
}
