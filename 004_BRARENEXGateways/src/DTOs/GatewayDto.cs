/*
 * Describes the gateway a request is sent to: a name, three URL strings and two lists, one of
 * ConfigDto configuration entries and one of CustomVariableDto custom fields. The URLs are kept as
 * strings and are not parsed or validated. Neither list is created here, so both properties return
 * null until assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Gateways.DTOs
{
    public class GatewayDto
    {
        private string name;
        private string gatewayUrl;
        private string notifyUrl;
        private string returnUrl;
        private List<ConfigDto> confVariables;
        private List<CustomVariableDto> customFields;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string GatewayUrl
        {
            get
            {
                return this.gatewayUrl;
            }
            set
            {
                this.gatewayUrl = value;
            }
        }
        public string NotifyUrl
        {
            get
            {
                return this.notifyUrl;
            }
            set
            {
                this.notifyUrl = value;
            }
        }
        public string ReturnUrl
        {
            get
            {
                return this.returnUrl;
            }
            set
            {
                this.returnUrl = value;
            }
        }
        /// <summary>
        /// The setter stores the caller's list reference rather than a copy, so later adds or
        /// removals through that reference show up here too. Callers iterating the list should
        /// check it for null first.
        /// </summary>
        public List<ConfigDto> ConfVariables
        {
            get
            {
                return this.confVariables;
            }
            set
            {
                this.confVariables = value;
            }
        }
        /// <summary>
        /// Behaves like ConfVariables: the property is null until set, and it shares the caller's
        /// list.
        /// </summary>
        public List<CustomVariableDto> CustomFields
        {
            get
            {
                return this.customFields;
            }
            set
            {
                this.customFields = value;
            }
        }
    }
}
