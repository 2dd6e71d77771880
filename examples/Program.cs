using System;
using System.Linq;

namespace BRARENEX.Examples
{
    /// <summary>
    /// The control panel's part for each plug-in library (README, "The libraries"):
    /// sms TOKEN NUMBER..., signin DC CONTAINER CUSTOMER USER PASSWORD, paypal.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string[] rest = args.Skip(1).ToArray();
            switch (args.FirstOrDefault())
            {
                case "sms": SmsExample.Run(rest); return 0;
                case "signin": PanelUserExample.Run(rest); return 0;
                case "paypal": PayPalExample.Run(); return 0;
                default:
                    Console.Error.WriteLine("Examples.exe sms TOKEN NUMBER... | signin DC CONTAINER CUSTOMER USER PASSWORD | paypal");
                    return 2;
            }
        }
    }
}
