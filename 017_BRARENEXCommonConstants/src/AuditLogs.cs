/*
 * Holds a single string constant naming the per-user audit log option.
 */
namespace BRARENEX.Common.Constants
{
    public class AuditLogs
    {
        public const string PerUser = "PERUSER";
    }
}
