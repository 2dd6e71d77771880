using BRARENEX.Common.Constants;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// It defines the Contacts which received from Onpremises environment
    /// </summary>
    public class ExchangeContactsListPDto : StatusPDto
    {
        /// <summary>
        /// Both counts are strings, so they serialize as JSON strings such as "12", not numbers.
        /// They must be parsed before any arithmetic.
        /// </summary>
        public string RecordCount { get; set; }

        public string DisabledContactsCount { get; set; }

        /// <summary>
        /// Gets or sets the contacts list.
        /// </summary>
        /// <value>
        /// The contacts list.
        /// </value>
        public List<ExchangeContactPDto> ContactsList { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeContactsListPDto" /> class.
        /// </summary>
        public ExchangeContactsListPDto()
        {
        }
    }
}
