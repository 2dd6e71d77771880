using System;
using System.Net;
using System.Text;
using Autofac;
using BRARENEX.Authentication;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Hooks.Interfaces;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Gateways.Gateways;
using BRARENEX.Worker.ActiveDirectory;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The plug-in libraries as the control panel loads them, through their Autofac modules: SMS one-time codes
    /// (015) to the Twilio stand-in (.ci/services/70-twilio.sh), panel sign-in (009) on the Samba AD DC
    /// (.ci/services/40-samba-ad.sh), and PayPal's answer (004), whose fixed address is not called.
    /// </summary>
    public class LibrariesTests
    {
        private const string Account = "AC0123456789abcdef0123456789abcdef";
        private const string Messages = "http://127.0.0.1:8088/2010-04-01/Accounts/" + Account + "/Messages";

        private static T Resolve<T>(Autofac.Module module, Func<IContainer, T> resolve)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(module);
            return resolve(builder.Build());
        }

        private static JObject SendOtp(string token, string number)
        {
            var config = JsonConvert.SerializeObject(new { ApiURL = Messages, AccountSid = Account, AuthToken = token, PhoneNumber = "+15550001000", SMSText = "Code {OTP} until {ExpiryTime}" });
            var sms = Resolve(new SMSGateways.Module(), c => c.Resolve<ISMSGateway>());
            return JObject.Parse(sms.SendOtp(config, number, "{\"OTP\":\"123456\",\"ExpiryTime\":\"10:00\"}"));
        }

        [Fact]
        public void OtpIsSentToTheNumber()
        {
            var number = "+1555" + new Random().Next(1000000, 9999999);
            Assert.True((bool)SendOtp("otp-token", number)["IsSuccess"]);
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Account + ":otp-token"));
                Assert.Contains("<To>" + number + "</To>\n    <Body>Code 123456 until 10:00</Body>", client.DownloadString(Messages).Replace("\r", ""));
            }
        }

        [Fact]
        public void OtpWithAWrongTokenAnswersTheGatewaysError()
        {
            var status = SendOtp("wrong-token", "+15550009999");
            Assert.False((bool)status["IsSuccess"]);
            Assert.Equal("Authentication failed: wrong account SID or auth token", (string)status["ErrorDesc"]);
        }

        [Fact]
        public void PanelUserSignsInOnlyWithTheRightPassword()
        {
            var customer = "Cust" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var admin = new ActiveDirectoryManager("127.0.0.1", null, "Administrator@example.local", "Passw0rd!Adm", null);
            var organization = new ActiveDirectoryOrganizationPDto { OrganizationName = customer };
            Assert.True(admin.CreateActiveDirectoryOrganization(organization).IsSuccess);
            try
            {
                Assert.True(admin.CreateActiveDirectoryUser(new ActiveDirectoryUserPDto { OrganizationName = customer, UserName = login, Password = "Passw0rd!Usr1" }).IsSuccess);
                var panelUser = Resolve(new AmazonModule(), c => c.ResolveKeyed<IPanelUser>(AuthTypes.ADUser));
                var settings = JsonConvert.SerializeObject(new { domainName = "127.0.0.1", containerName = "DC=example,DC=local", customerName = customer });
                panelUser.AuthenticateUser(settings, login, "Passw0rd!Usr1", out bool signedIn);
                Assert.True(signedIn);
                panelUser.AuthenticateUser(settings, login, "Passw0rd!Usr2", out signedIn);
                Assert.False(signedIn);
            }
            finally
            {
                admin.DeleteActiveDirectoryOrganization(new ActiveDirectoryOrganizationPDto { OrganizationName = customer });
            }
        }

        [Fact]
        public void PayPalHandsADeclinedAnswerOnAsGiven()
        {
            const string declined = "ACK=Failure&L_ERRORCODE0=15005&L_SHORTMESSAGE0=Processor%20Decline";
            Assert.Equal(declined, new PayPal().ParseResponse(declined, "{\"inputParameters\":[]}"));
        }
    }
}
