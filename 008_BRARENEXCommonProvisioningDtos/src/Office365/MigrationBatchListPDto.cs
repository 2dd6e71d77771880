/*
 * Wraps migration batches in a StatusPDto-derived result.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class MigrationBatchListPDto : StatusPDto
    {
        public MigrationBatchListPDto() { }

        /// <summary>
        /// The empty constructor leaves this list null until it is assigned.
        /// </summary>
        public IList<MigrationBatchInfoPDto> MigrationBatches { get; set; }
    }
}
