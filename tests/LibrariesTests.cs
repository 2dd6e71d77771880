/*
 * Tests for the plug-in libraries as the panel loads them, plus a panel sign-in check. The SMS
 * tests register the SMS gateway's Autofac module, resolve ISMSGateway, send a one-time code to a
 * local HTTP service, and read that service's message list back. The PayPal test only checks that
 * a failure response is returned as given. PanelUserTests creates an organization and a user
 * through the program's AD service. It then runs the examples executable under mono in a separate
 * process and reads its one-line answer, and finally deletes the organization.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Autofac;
using BRARENEX.Common.Hooks.Interfaces;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Gateways.Gateways;
using BRARENEX.Provisioning.Services.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The plug-in libraries as the control panel loads them, through their Autofac modules: SMS one-time codes
    /// (015) to the Twilio stand-in (.ci/services/70-twilio.sh), and PayPal's answer (004), whose fixed
    /// address is not called. Panel sign-in (009): PanelUserTests.
    /// </summary>
    public class LibrariesTests
    {
        private const string Account = "AC0123456789abcdef0123456789abcdef";
        /// <summary>
        /// The messages URL is used both to send through the gateway and to read back what was
        /// received, so one constant serves both.
        /// </summary>
        private const string Messages = "http://127.0.0.1:8088/2010-04-01/Accounts/" + Account + "/Messages";

        private static JObject SendOtp(string token, string number)
        {
            // The SMS text holds {OTP} and {ExpiryTime} placeholders. These are filled from the
            // JSON passed as the third argument of SendOtp.
            var config = JsonConvert.SerializeObject(new { ApiURL = Messages, AccountSid = Account, AuthToken = token, PhoneNumber = "+15550001000", SMSText = "Code {OTP} until {ExpiryTime}" });
            var builder = new ContainerBuilder();
            builder.RegisterModule(new SMSGateways.Module());
            // A fresh container is built on every call, so the tests share no gateway instance.
            var sms = builder.Build().Resolve<ISMSGateway>();
            return JObject.Parse(sms.SendOtp(config, number, "{\"OTP\":\"123456\",\"ExpiryTime\":\"10:00\"}"));
        }

        [Fact]
        public void OtpIsSentToTheNumber()
        {
            // A random seven-digit suffix lets the test find its own message among earlier ones.
            var number = "+1555" + new Random().Next(1000000, 9999999);
            Assert.True((bool)SendOtp("otp-token", number)["IsSuccess"]);
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                // The read-back uses HTTP Basic authentication with the account ID and the same
                // token the gateway used to send.
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Account + ":otp-token"));
                // Carriage returns are removed so the expected fragment, which has a newline and
                // four spaces of indentation, matches on every platform.
                Assert.Contains("<To>" + number + "</To>\n    <Body>Code 123456 until 10:00</Body>", client.DownloadString(Messages).Replace("\r", ""));
            }
        }

        [Fact]
        public void OtpWithAWrongTokenAnswersTheGatewaysError()
        {
            var status = SendOtp("wrong-token", "+15550009999");
            Assert.False((bool)status["IsSuccess"]);
            // The gateway hands the service's authentication error on as ErrorDesc.
            Assert.Equal("Authentication failed: wrong account SID or auth token", (string)status["ErrorDesc"]);
        }

        [Fact]
        public void PayPalHandsADeclinedAnswerOnAsGiven()
        {
            const string declined = "ACK=Failure&L_ERRORCODE0=15005&L_SHORTMESSAGE0=Processor%20Decline";
            Assert.Equal(declined, new PayPal().ParseResponse(declined, "{\"inputParameters\":[]}"));
        }
    }

    /// <summary>
    /// Panel sign-in (009) as the panel's example does it (examples/, AmazonModule's IPanelUser for ADUSER), in a
    /// process of its own, for a user that the program's AD service makes on the Samba AD DC. Mono's LDAP library
    /// can end the process it runs in (README), so no LDAP call is made in the test process.
    /// </summary>
    [Collection("program")]
    public class PanelUserTests
    {
        private readonly IActiveDirectoryService ad;

        /// <summary>
        /// The AD service is opened over SOAP from the shared program fixture.
        /// </summary>
        public PanelUserTests(ProgramFixture fixture) => ad = fixture.Host.Open<IActiveDirectoryService>("ActiveDirectoryService");

        private static T Settings<T>(T dto) where T : ActiveDirectorySettingsPDto
        {
            dto.DomainController = "127.0.0.1";
            dto.ADAdmin = "Administrator@example.local";
            dto.ADAdminPassword = "Passw0rd!Adm";
            return dto;
        }

        private static string SignIn(string customer, string login, string password)
        {
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            // The examples build is found by climbing four levels up from the test binary folder.
            // The path then reuses the last two folder names of the test binary path, so the same
            // build configuration is picked.
            var exe = Path.Combine(bin.Parent.Parent.Parent.Parent.FullName, "examples", "bin", bin.Parent.Name, bin.Name, "Examples.exe");
            var start = new ProcessStartInfo("mono", $"{exe} signin 127.0.0.1 DC=example,DC=local {customer} {login} {password}")
                { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                // Standard output is read to its end before WaitForExit, so a full pipe cannot
                // stall the child. The trimmed output is a single line such as "<login>: signed
                // in".
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        [Fact]
        public void PanelUserSignsInOnlyWithTheRightPassword()
        {
            // A unique name keeps organizations from separate runs apart.
            var customer = "Cust" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var organization = Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = customer });
            Assert.True(ad.CreateActiveDirectoryOrganization(organization).IsSuccess);
            try
            {
                var login = "u" + customer;
                Assert.True(ad.CreateActiveDirectoryUser(Settings(new ActiveDirectoryUserPDto { OrganizationName = customer, UserName = login, Password = "Passw0rd!Usr1" })).IsSuccess);
                Assert.Equal(login + ": signed in", SignIn(customer, login, "Passw0rd!Usr1"));
                Assert.Equal(login + ": refused", SignIn(customer, login, "Passw0rd!Usr2"));
            }
            finally
            {
                // The organization is deleted in finally, so a failed assertion does not leave it
                // on the domain controller.
                ad.DeleteActiveDirectoryOrganization(organization);
            }
        }
    }
}
