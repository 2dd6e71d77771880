/*
 * Defines uppercase string codes for usage report kinds, from overall and per-role totals to
 * monthly and top-resource views.
 */
namespace BRARENEX.Common.Constants
{
    public class UsageReports
    {
        public const string OverAllUsage = "TOTAL";
        public const string TotalResUsage = "TOTALCONSUMED";
        public const string TotalResConsumed = "TOTALRESCONSUMED";
        public const string TopResUsage = "TOPRESOURCEBYUSAGE";
        public const string PerRoleUsage = "PERMAJORROLE";
        public const string MonthlyUsage = "MONTHLY";
        public const string UsersList = "USERSLIST";
        /// <summary>
        /// These two codes are mixed-case, unlike the report codes above.
        /// </summary>
        public const string AllocatedQuantity = "AllocatedQuantity";
        public const string RemainingQuantity = "RemainingQuantity";
    }
}
