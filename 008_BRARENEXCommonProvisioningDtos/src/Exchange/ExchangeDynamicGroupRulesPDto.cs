/*
 * Holds a display name and string lists for the recipient types, recipient container, state or
 * province, company, department and fifteen custom attributes of a dynamic group rule, on top of
 * the organization fields inherited from ExchangeOrganizationPDto.
 */
using BRARENEX.Common.Constants;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeDynamicGroupRulesPDto : ExchangeOrganizationPDto
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// None of the list properties has an initializer, so each stays null until a caller
        /// assigns it; code reading them must handle null as well as an empty list.
        /// </summary>
        public IList<string> RecipientsTypes { get; set; }
        public IList<string> RuleRecipientContainer { get; set; }
        public IList<string> RuleStateOrProvince { get; set; }
        public IList<string> RuleCompany { get; set; }
        public IList<string> RuleDepartment { get; set; }
        /// <summary>
        /// The custom-attribute lists are fifteen separate numbered properties, so supporting
        /// another attribute means adding a property rather than growing a collection.
        /// </summary>
        public IList<string> RuleCustomAttribute1 { get; set; }
        public IList<string> RuleCustomAttribute2 { get; set; }
        public IList<string> RuleCustomAttribute3 { get; set; }
        public IList<string> RuleCustomAttribute4 { get; set; }
        public IList<string> RuleCustomAttribute5 { get; set; }
        public IList<string> RuleCustomAttribute6 { get; set; }
        public IList<string> RuleCustomAttribute7 { get; set; }
        public IList<string> RuleCustomAttribute8 { get; set; }
        public IList<string> RuleCustomAttribute9 { get; set; }
        public IList<string> RuleCustomAttribute10 { get; set; }
        public IList<string> RuleCustomAttribute11 { get; set; }
        public IList<string> RuleCustomAttribute12 { get; set; }
        public IList<string> RuleCustomAttribute13 { get; set; }
        public IList<string> RuleCustomAttribute14 { get; set; }
        public IList<string> RuleCustomAttribute15 { get; set; }
    }
}
