/*
 * Reports separate counts of users, groups, contacts and sub-OUs plus a total, each an int that
 * defaults to 0.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationStatsPDto : StatusPDto
    {
        public int TotalUsers { get; set; }
        public int TotalGroups { get; set; }
        public int TotalContacts { get; set; }
        public int TotalSubOus { get; set; }
        /// <summary>
        /// Set on its own; nothing here sums the other four counts.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
