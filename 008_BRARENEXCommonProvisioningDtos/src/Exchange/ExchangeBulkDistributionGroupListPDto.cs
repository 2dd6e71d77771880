/*
 * Holds a batch of distribution groups for bulk provisioning, with the target OU, organization and
 * owner ids. Status fields come from StatusPDto.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeBulkDistributionGroupListPDto : StatusPDto
    {
        public string OU
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing in this class keeps this count in step with the IsCreated flags of the items in
        /// DistributionList.
        /// </summary>
        public int NotCreatedCount
        {
            get;
            set;
        }

        public int OrganizationId
        {
            get;
            set;
        }

        public int OwnerId
        {
            get;
            set;
        }

        public List<ExchangeBulkDistributionGroupPDto> DistributionList
        {
            get;
            set;
        }
    }
}
