using System.Collections.Generic;

namespace BRARENEX.Common.Hooks.DTOs
{
    /// <summary>
    /// The panel's input to a payment gateway: named values such as AccountNo and Amount.
    /// </summary>
    public class InputDto
    {
        public List<InputParameter> inputParameters { get; set; }
    }

    public class InputParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// One configuration item of the panel; CustomVariables holds the item's settings as JSON text.
    /// </summary>
    public class ConfigDto
    {
        public string Name { get; set; }
        public string CustomVariables { get; set; }
    }

    public enum ENUM_PaypalEnvironment
    {
        Sandbox,
        Live
    }

    /// <summary>
    /// PayPal's API credentials, read from the CustomVariables of the "Gateway" configuration item.
    /// </summary>
    public class PaypalCredentialsDto
    {
        public string PaypalUserName { get; set; }
        public string PaypalPassword { get; set; }
        public string PaypalSignature { get; set; }
        public ENUM_PaypalEnvironment Environment { get; set; }
        public string CallBack { get; set; }
    }
}
