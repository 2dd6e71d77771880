/*
 * Describes one user's migration state and item counts. Unlike its list wrapper, it does not
 * derive from StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class MigrationUserPDto
    {
        public string Username { get; set; }

        public string EmailAddress { get; set; }

        public string MailboxGuid { get; set; }

        public string Status { get; set; }

        public string State { get; set; }

        public string StatusSummary { get; set; }

        public string WorkflowStage { get; set; }

        public string WorkflowStep { get; set; }

        /// <summary>
        /// Counts default to 0 when unset, and the sync time below is kept as an unparsed string.
        /// </summary>
        public int SkippedItemCount { get; set; }

        public int SyncedItemCount { get; set; }

        public string ErrorSummary { get; set; }

        public string LastSuccessfulSyncTime { get; set; }
    }
}
