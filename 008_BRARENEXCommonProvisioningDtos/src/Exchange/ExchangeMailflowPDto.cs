/*
 * Describes one mail flow rule by its name, priority, enabled flag, new-rule flag and a list of
 * named parameters. Each parameter keeps a single string value and also an IsArray flag with a
 * list of strings.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Exchange MailFlowPDto Setting
    /// </summary>
    public class ExchangeMailflowPDto : ExchangeSettingsPDto
    {
        public string RuleName { get; set; }
        public int Priority { get; set; }
        public bool IsEnabled { get; set; }
        public List<ParameterNameValue> Parameters { get; set; }

        public bool IsNewRule { get; set; }

    }

    public class ParameterNameValue
    {
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }

        public bool IsArray { get; set; }

        public List<string> ArrayParameterValue { get; set; }
    }
}
