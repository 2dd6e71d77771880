/*
 * Holds fixed string status codes as compile-time constants; code in other assemblies copies these
 * values in when it is built, so changing a value requires rebuilding those callers.
 */
namespace BRARENEX.Common.Constants
{
    public static class BulkDLStatuses
    {
        public const string InvalidEmail = "Invalid_Email";
        public const string InvalidDomain = "Invalid_Domain";
        public const string InvalidListType = "Invalid_List_Type";
        public const string QuotaViolation = "Quota_Violation";
        public const string InvalidAdmin = "Invalid_Admin";
        public const string CreateList = "Create_List";
        public const string EmailExist = "Email_Exist";
    }
}
