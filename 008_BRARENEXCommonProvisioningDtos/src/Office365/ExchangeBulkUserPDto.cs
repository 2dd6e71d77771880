/*
 * Describes one user in a bulk Exchange creation batch. It holds the name, password, user name,
 * address and plan, and inherits advanced properties from ExchAdvancePropertiesPDto. It also
 * records the feasibility text and flag and the creation result with its status message.
 */
using Newtonsoft.Json.Linq;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeBulkUserPDto : ExchAdvancePropertiesPDto
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string EmailAddress { get; set; }
        public string Feasibility { get; set; }
        public bool Feasible { get; set; }
        public string StatusMessage { get; set; }
        public bool IsCreated { get; set; }
        public string PlanId { get; set; }

        public ExchangeBulkUserPDto() { }
        /// <summary>
        /// Builds a feasibility-only entry. Names, password, user name, plan, status message and
        /// IsCreated keep their defaults of null or false.
        /// </summary>
        public ExchangeBulkUserPDto(string emailAddress, string feasibility, bool feasible)
        {
            EmailAddress = emailAddress;
            Feasibility = feasibility;
            Feasible = feasible;
        }

    }
}
