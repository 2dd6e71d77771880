/*
 * Holds one mail contact's details (name, email addresses, postal address, phones, notes, web
 * page) plus per-contact outcome fields such as feasibility, status, plan id, created flag and
 * error message, for use inside a bulk contact list.
 */
using BRARENEX.Common.Constants;
using Newtonsoft.Json;




namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeBulkMailContactPDto
    {
        #region Constructor(s)		

        /// <summary>
        /// The parameterless constructor leaves every string property null and both bools false
        /// until they are set.
        /// </summary>
        public ExchangeBulkMailContactPDto()
        {
        }

        public ExchangeBulkMailContactPDto(string szUser, string extEmail, string m_szErrorMsg, bool bFeasible)
        {
        }

        #endregion
        #region Public Properties

        public string Name { get; set; }
        public string ExternalEmailAddress { get; set; } 
        public string InternalEmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string BusinessPhone { get; set; }
        public string Fax { get; set; }
        public string HomePhone { get; set; }
        public string MobilePhone { get; set; }
        public string Notes { get; set; }
        public string WebPage { get; set; }
        public string Feasibility { get; set; }
        public string StatusMessage { get; set; }
        public string PlanId { get; set; }
        /// <summary>
        /// Feasible is a bool kept apart from the Feasibility string, and no code here keeps the
        /// two in step.
        /// </summary>
        public bool Feasible { get; set; }
        public bool IsCreated { get; set; }
        public string ErrorMsg { get; set; }

        #endregion
    }	
}
