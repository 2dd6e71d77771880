/*
 * Sends one six-digit code to every phone number given after the auth token, through the
 * ISMSGateway that the SMS module registers, and prints each number with what SendOtp returned.
 * The gateway settings and the code details both reach SendOtp as JSON strings, and one run reuses
 * the same code and expiry for every number.
 */
using System;
using Autofac;
using BRARENEX.Common.Hooks.Interfaces;
using Newtonsoft.Json;

namespace BRARENEX.Examples
{
    /// <summary>
    /// 015: the container from the SMS module, a one-time code sent to each number through its ISMSGateway, to the
    /// Twilio stand-in's account (stubs/Twilio/app.config) with the auth token given.
    /// </summary>
    public static class SmsExample
    {
        public static void Run(string[] args)
        {
            const string account = "AC0123456789abcdef0123456789abcdef";
            string typeConfig = JsonConvert.SerializeObject(new
            {
                ApiURL = "http://127.0.0.1:8088/2010-04-01/Accounts/" + account + "/Messages",
                AccountSid = account,
                AuthToken = args[0],
                PhoneNumber = "+15550001000",
                SMSText = "Your sign-in code is {OTP}, valid until {ExpiryTime}."
            });
            // Next(100000, 1000000) excludes its upper bound, so the code always has six digits,
            // from 100000 to 999999.
            string otpDetail = JsonConvert.SerializeObject(new
            {
                OTP = new Random().Next(100000, 1000000).ToString(),
                ExpiryTime = DateTime.Now.AddMinutes(10).ToString("HH:mm")
            });
            ContainerBuilder builder = new ContainerBuilder();
            builder.RegisterModule(new SMSGateways.Module());
            using (IContainer container = builder.Build())
            {
                ISMSGateway gateway = container.Resolve<ISMSGateway>();
                // The loop starts at 1 because args[0] is the auth token, so a run given only the
                // token sends nothing.
                for (int i = 1; i < args.Length; i++)
                    Console.WriteLine(args[i] + ": " + gateway.SendOtp(typeConfig, args[i], otpDetail));
            }
        }
    }
}
