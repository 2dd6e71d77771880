/*
 * Exercises the Skype service of the shared program host over SOAP, against a server reached by
 * host name. On fills any settings DTO with the host, admin account, password and server type. Its
 * optional arguments let a test try a wrong password or a different server type. Names are built
 * from random GUID digits, so SIP domains, users and policies left by earlier runs do not clash.
 * The tests cover enabling a user with telephony, a voice policy and a PIN; allowed and blocked
 * federated domains; the choice of worker by server type; and delegates.
 */
using System;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// Skype for Business on premises over SOAP against the running program and the PowerShell stand-in
    /// (host skype1.example.local, its admin in the stand-in's admins.txt).
    /// </summary>
    [Collection("program")]
    public class SkypeTests
    {
        /// <summary>
        /// A new channel is opened for each test instance from the shared host.
        /// </summary>
        readonly ISkypeService skype;

        public SkypeTests(ProgramFixture fixture) => skype = fixture.Host.Open<ISkypeService>("SkypeService");

        /// <summary>
        /// type defaults to SkypeForBusiness2015, and password defaults to the admin's right
        /// password. The DTO is changed in place and returned, so it can be passed straight to a
        /// call.
        /// </summary>
        static T On<T>(T dto, string type = "SkypeForBusiness2015", string password = "Passw0rd!Skype") where T : SkypeServerSettingsPDto
        {
            dto.HostName = "skype1.example.local";
            dto.AdminUserName = @"EXAMPLE\Administrator";
            dto.AdminUserPassword = password;
            dto.SkypeServerType = type;
            return dto;
        }

        /// <summary>
        /// "s" plus 10 hex digits, for example s0a1b2c3d4e, which is 11 characters.
        /// </summary>
        static string NewName() => "s" + Guid.NewGuid().ToString("N").Substring(0, 10);

        [Fact]
        public void UserIsEnabledWithTelephonyAndPolicyThenDeleted()
        {
            var name = NewName();
            var domain = name + ".test";
            var user = "u" + name + "@" + domain;
            // The domain and the voice policy are created before the user who refers to both.
            Assert.True(skype.AddSipDomain(On(new SkypeSipDomainPDto { DomainName = domain })).IsSuccess);
            Assert.True(skype.AddVoicePolicy(On(new SkypeServerSettingsPDto()), new VoicePolicyPDto { Name = "V" + name, AllowCallForwarding = true }).IsSuccess);
            var added = skype.AddSkypeUser(On(new SkypeUserAdvancedSettingsPDto
                { UserName = user, SipAddress = "sip:" + user, EnterpriseVoiceEnabled = true, LineURI = "tel:+15550100", VoicePolicy = "V" + name }));
            Assert.True(added.IsSuccess, added.ErrorDesc);
            // Adding the same user a second time fails.
            Assert.False(skype.AddSkypeUser(On(new SkypeUserAdvancedSettingsPDto { UserName = user })).IsSuccess);

            var read = skype.GetSkypeUserAdvancedSettings(On(new SkypeUserPDto { UserName = user }));
            Assert.True(read.IsSuccess, read.ErrorDesc);
            Assert.Equal(new[] { "sip:" + user, "tel:+15550100", "V" + name }, new[] { read.SipAddress, read.LineURI, read.VoicePolicy });
            Assert.True(read.EnterpriseVoiceEnabled);
            // The new domain holds exactly this one user.
            Assert.Equal(user, skype.GetSipDomainUsers(On(new SkypeSipDomainPDto { DomainName = domain })).Users.Single().UserName);

            // The PIN policy named here was never created, so the update fails.
            Assert.False(skype.UpdateSkypeUserPolicySettings(On(new SkypeUserPolicySettingsPDto { UserName = user, PinPolicy = "P" + name })).IsSuccess);
            // A PIN containing a letter is refused, while the five-digit PIN on the next line is
            // accepted.
            Assert.False(skype.UpdateSkypeUserPin(On(new SkypeUserPinSettingPDto { UserName = user, Pin = "12a" })).IsSuccess);
            Assert.True(skype.UpdateSkypeUserPin(On(new SkypeUserPinSettingPDto { UserName = user, Pin = "24680" })).IsSuccess);
            // GetSkypeUserPinSettings takes the user name as a separate argument rather than
            // inside the DTO.
            Assert.True(skype.GetSkypeUserPinSettings(On(new SkypeServerSettingsPDto()), user).IsPinSet);

            Assert.True(skype.DeleteSkypeUser(On(new SkypeUserPDto { UserName = user })).IsSuccess);
            // Once the user is deleted, reading the user's settings fails.
            Assert.False(skype.GetSkypeUserAdvancedSettings(On(new SkypeUserPDto { UserName = user })).IsSuccess);
        }

        [Fact]
        public void FederatedDomainsAreAllowedOrBlockedAndDeleted()
        {
            var allowed = NewName() + ".test";
            var blocked = NewName() + ".test";
            // The first domain leaves DomainType unset and reads back as Allowed with its proxy;
            // the second is added as Blocked.
            Assert.True(skype.AddFederatedSipDomain(On(new SkypeFederatedDomainPDto { DomainName = allowed, ProxyFqdn = "edge." + allowed })).IsSuccess);
            Assert.True(skype.AddFederatedSipDomain(On(new SkypeFederatedDomainPDto { DomainName = blocked, DomainType = "Blocked" })).IsSuccess);
            var domains = skype.GetFederatedSipDomains(On(new SkypeServerSettingsPDto())).FederatedDomains;
            // Type and proxy are joined with a space, so one comparison checks both.
            Assert.Equal("Allowed edge." + allowed, domains.Where(d => d.DomainName == allowed).Select(d => d.DomainType + " " + d.ProxyFqdn).Single());
            Assert.Equal("Blocked", domains.Single(d => d.DomainName == blocked).DomainType);

            // The delete request names the type Blocked as well as the domain.
            Assert.True(skype.DeleteFederatedSipDomain(On(new SkypeFederatedDomainPDto { DomainName = blocked, DomainType = "Blocked" })).IsSuccess);
            Assert.DoesNotContain(skype.GetFederatedSipDomains(On(new SkypeServerSettingsPDto())).FederatedDomains, d => d.DomainName == blocked);
        }

        [Fact]
        public void TheServerTypeChoosesTheWorkerAndTheAdminIsChecked()
        {
            var connected = skype.CheckConnectivity(On(new SkypeServerSettingsPDto()));
            Assert.True(connected.IsSuccess, connected.ErrorDesc);
            Assert.False(skype.CheckConnectivity(On(new SkypeServerSettingsPDto(), password: "wrong")).IsSuccess);
            // "Lync Server 2013" has no worker, and the error message says so.
            Assert.Contains("Missing Skype server implementation", skype.CheckConnectivity(On(new SkypeServerSettingsPDto(), "Lync Server 2013")).ErrorDesc);

            var name = NewName();
            var user = "u" + name + "@example.test";
            Assert.True(skype.AddSkypeUser(On(new SkypeUserAdvancedSettingsPDto { UserName = user })).IsSuccess);
            var delegated = new SkypeUserDelegatePDto { UserName = user, Member = "sip:d" + name + "@example.test" };
            // With the default server type, adding a delegate returns null Members. With an empty
            // type string, the same call returns the delegate list, and removing the delegate
            // returns an empty list.
            Assert.Null(skype.AddSkypeUserDelegate(On(delegated)).Members);
            var members = skype.AddSkypeUserDelegate(On(delegated, type: "")).Members;
            Assert.Equal(new[] { "sip:d" + name + "@example.test" }, members);
            Assert.Empty(skype.RemoveSkypeUserDelegate(On(delegated, type: "")).Members);
        }
    }
}
