using System;
using Autofac;
using BRARENEX.Common.Hooks.Interfaces;
using BRARENEX.Gateways.Gateways;
using Newtonsoft.Json;

namespace BRARENEX.Examples
{
    /// <summary>
    /// 004: PayPal as the container's IThirdPartyGateway, its answer read by ParseResponse for an approved and a
    /// declined payment (answers in PayPal's name-value form). No request goes out: PayPal's address is fixed
    /// in the code and cannot be reached from here.
    /// </summary>
    public static class PayPalExample
    {
        public static void Run()
        {
            string jsonInput = JsonConvert.SerializeObject(new
            {
                inputParameters = new[] { new { Name = "AccountNo", Value = "4111111111111111" }, new { Name = "Amount", Value = "25.00" } }
            });
            string approved = "ACK=Success&TRANSACTIONID=8AB12345CD6789012&AMT=25.00&CURRENCYCODE=USD";
            string declined = "ACK=Failure&L_ERRORCODE0=15005&L_SHORTMESSAGE0=Processor%20Decline&L_SEVERITYCODE0=Error";
            ContainerBuilder builder = new ContainerBuilder();
            builder.RegisterType<PayPal>().As<IThirdPartyGateway>();
            using (IContainer container = builder.Build())
            {
                IThirdPartyGateway gateway = container.Resolve<IThirdPartyGateway>();
                Console.WriteLine("approved: " + gateway.ParseResponse(approved, jsonInput));
                Console.WriteLine("declined: " + gateway.ParseResponse(declined, jsonInput));
            }
        }
    }
}
