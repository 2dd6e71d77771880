namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Section keys for dashboard statistics; each value names the section whose stats it selects,
    /// so renaming one breaks matching with stored or requested keys.
    /// </summary>
    public class Stats 
    {
        /// <summary>
        /// DashBoard stats in that user section.
        /// </summary>
        public const string CustomerStats = "Users-Customers";
        /// <summary>
        /// Shares the "Users-" prefix with the customer key, marking both as user sections.
        /// </summary>
        public const string StaffMemberStats = "Users-StaffMembers";

        /// <summary>
        /// DashBoard stats in that section.
        /// </summary>
        public const string PlanStats = "Plans";
        /// <summary>
        /// Distinct from "Plans", so the plan user list is keyed apart from the plan stats.
        /// </summary>
        public const string PlanStatsUserList = "PlansList";

        /// <summary>
        /// DashBoard stats in that section.
        /// </summary>
        public const string ServerStats = "Servers";

        /// <summary>
        /// DashBoard stats in that section.
        /// </summary>
        public const string TroubleTickets = "Tickets";

        /// <summary>
        /// DashBoard stats in that section.
        /// </summary>
        public const string ServerRolesStats = "ServerRoles";
    }
}
