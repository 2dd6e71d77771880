/*
 * Holds settings for a dynamic distribution group on top of the organization data inherited from
 * ExchangeOrganizationPDto: name, display name, primary SMTP address, administrators and
 * membership rules.
 */
using System;
using BRARENEX.Common.Provisioning.Dtos;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeDynamicGroupSettingPDto : ExchangeOrganizationPDto
    {
        /// <summary>
        /// Name, PrimarySmtpAddress and DisplayName each carry LoggingAttribute with their own
        /// name, while Administrators and Rules carry none.
        /// </summary>
        [LoggingAttribute("Name")]
        public string Name
        {
            get;
            set;
        }

        public MemberListPDto Administrators
        {
            get;
            set;
        }

        [LoggingAttribute("PrimarySmtpAddress")]
        public string PrimarySmtpAddress
        {
            get;
            set;
        }

        [LoggingAttribute("DisplayName")]
        public string DisplayName
        {
            get;
            set;
        }

        public ExchangeDynamicGroupRulesPDto Rules
        {
            get;
            set;
        }
    }
}
