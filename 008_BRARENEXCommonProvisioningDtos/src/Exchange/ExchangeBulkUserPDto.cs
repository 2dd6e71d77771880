/*
 * Holds one user's entry in the ExchangeBulkUsers lists of the bulk Exchange create and update
 * DTOs, adding name, password, address, plan, feasibility and result fields to those inherited
 * from ExchAdvancePropertiesPDto.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeBulkUserPDto : ExchAdvancePropertiesPDto
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string EmailAddress { get; set; }
        public string Feasibility { get; set; }
        public string StatusMessage { get; set; }
        public string PlanId { get; set; }
        public bool Feasible { get; set; }
        public bool IsCreated { get; set; }

        /// <summary>
        /// Gets or sets sam account name
        /// </summary>
        public string SamAccountName { get; set; }

        public ExchangeBulkUserPDto() : base()
        {

        }

        /// <summary>
        /// Chains through this() to the base constructor first, then sets only the address and both
        /// feasibility fields; every other string stays null and IsCreated false until set.
        /// </summary>
        public ExchangeBulkUserPDto(string emailAddress, string feasibility, bool feasible) : this()
        {
            EmailAddress = emailAddress;
            Feasibility = feasibility;
            Feasible = feasible;
        }

        public bool IsSharedMailbox { get; set; }

        public ExchGeneralPropertiesPDto GeneralProperties { get; set; }
    }

}
