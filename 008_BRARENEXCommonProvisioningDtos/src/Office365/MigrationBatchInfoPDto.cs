
/*
 * Describes one migration batch as plain properties and derives from StatusPDto.
 * MigrationBatchListPDto carries lists of these.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class MigrationBatchInfoPDto : StatusPDto
    {
        public string Identity { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// The counts are independent ints, and nothing here ties SyncedCount, FinalizedCount or
        /// FailedCount to TotalCount.
        /// </summary>
        public int TotalCount { get; set; }

        public int SyncedCount { get; set; }

        public int FinalizedCount { get; set; }

        public int FailedCount { get; set; }

        public string MigrationType { get; set; }

        public string BatchDirection { get; set; }

        /// <summary>
        /// Dates, times and durations are kept as strings, so no format is enforced here.
        /// </summary>
        public string CreationDateTime { get; set; }

        public string StartDateTime { get; set; }

        public string TargetDeliveryDomain { get; set; }

        public string SourceEndPoint { get; set; }

        public string TargetEndPoint { get; set; }

        public string CompleteAfter { get; set; }

        public string InitialSyncDateTime { get; set; }

        public string InitialSyncDuration { get; set; }

        public string CreatedBy { get; set; }

        public string LastSyncedTime { get; set; }
    }
}
