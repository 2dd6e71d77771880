/*
 * Carries a batch of mail contacts to create in bulk under one OU, with organization and owner
 * ids, a count of contacts not created, and the status fields from StatusPDto.
 */
using BRARENEX.Common.Constants;
using System.Collections.Generic;
using Newtonsoft.Json;




namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeBulkMailContactListPDto : StatusPDto
    {
        #region Constructor(s)

        public ExchangeBulkMailContactListPDto()
        {
        }
        #endregion
        #region Public Properties

        [Logging("OU")]
        public string OU { get; set; }

        public List<ExchangeBulkMailContactPDto> MailContacts { get; set; }

        public int NotCreatedCount { get; set; }
        public int OrganizationId { get; set; }
        public int OwnerId { get; set; }
        #endregion
    }
}
