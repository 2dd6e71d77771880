/*
 * Sets up and runs the core Exchange tests. ExchangeFixture writes admins.txt into a fresh folder,
 * starts the program with that folder as PowerShellStandInFolder, and removes both afterwards.
 * ExchangeTests covers organizations, mail domains, mailboxes, addresses, full access, disabling,
 * advanced settings, account expiry, connection errors and the worker factory. Settings fills the
 * connection fields of any settings DTO, and NewName makes unique organization names; both are
 * internal static so ExchangePart4Tests reuses them. Tests build their own organizations and
 * mostly read each change back through the matching getter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.ExchangeServer;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The program with the PowerShell stand-in's state in a folder of its own, whose admins.txt sets the admin of
    /// the Exchange host exch1.example.local; organizations go to the Samba AD DC of .ci/services/40-samba-ad.sh.
    /// </summary>
    public sealed class ExchangeFixture : IDisposable
    {
        /// <summary>
        /// These constants are public so that Settings and the error-text checks use the same host,
        /// admin and password that admins.txt lists.
        /// </summary>
        public const string ExchangeHost = "exch1.example.local";
        public const string ExchangeAdmin = @"EXAMPLE\Administrator";
        public const string ExchangePassword = "Passw0rd!Exch";
        /// <summary>
        /// Each fixture gets a fresh folder named with a GUID in N form (32 hex digits), so
        /// separate runs don't share state.
        /// </summary>
        public readonly string StandInFolder = Path.Combine(Path.GetTempPath(), "psstandin-" + Guid.NewGuid().ToString("N"));
        public ProgramHost Host { get; }

        public ExchangeFixture()
        {
            Directory.CreateDirectory(StandInFolder);
            // Writes one line holding host, admin and password separated by spaces and ended by a
            // newline; a request with any other password for this host is what
            // WrongPasswordOrUnknownServerTypeFails expects to fail.
            File.WriteAllText(Path.Combine(StandInFolder, "admins.txt"), ExchangeHost + " " + ExchangeAdmin + " " + ExchangePassword + "\n");
            // The file is written first, and the folder path is handed to the program as the
            // PowerShellStandInFolder setting.
            Host = ProgramHost.Start(new Dictionary<string, string> { ["PowerShellStandInFolder"] = StandInFolder });
        }

        public void Dispose()
        {
            // The program is stopped before its folder is deleted recursively, so nothing of it
            // still works on those files.
            Host.Dispose();
            Directory.Delete(StandInFolder, true);
        }
    }

    public class ExchangeTests : IClassFixture<ExchangeFixture>
    {
        private readonly IExchangeServerService exchange;
        /// <summary>
        /// This client is used only to create the plain AD user in AccountExpiryOfAnAdUser.
        /// </summary>
        private readonly IActiveDirectoryService directory;

        public ExchangeTests(ExchangeFixture fixture)
        {
            exchange = fixture.Host.Open<IExchangeServerService>("ExchangeServerService");
            directory = fixture.Host.Open<IActiveDirectoryService>("ActiveDirectoryService");
        }

        /// <summary>
        /// Fills the connection and AD fields of any ExchangeSettingsPDto in place and returns the
        /// same object, so a DTO can be built and passed in one expression. Type and password
        /// default to exchange2016 and the fixture password, and tests override them by name to
        /// force failures.
        /// </summary>
        internal static T Settings<T>(T dto, string type = "exchange2016", string password = ExchangeFixture.ExchangePassword) where T : ExchangeSettingsPDto
        {
            dto.ExchangeServerType = type;
            dto.Host = ExchangeFixture.ExchangeHost;
            dto.User = ExchangeFixture.ExchangeAdmin;
            dto.Password = password;
            dto.DomainController = "127.0.0.1";
            dto.ADAdmin = "Administrator@example.local";
            dto.ADPassword = "Passw0rd!Adm";
            return dto;
        }

        /// <summary>
        /// Ex plus the first 8 hex digits of a GUID gives ten characters, e.g. Ex3f9a0c12, unique
        /// enough that tests on the shared server don't collide.
        /// </summary>
        internal static string NewName() => "Ex" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Builds a fresh DTO on each call, with a password derived from the user name; tests call
        /// it again rather than reuse an object whose EmailAddress they changed.
        /// </summary>
        private ExchangeMailboxSettingsPDto Mailbox(string org, string user, string domain) =>
            Settings(new ExchangeMailboxSettingsPDto { OrganizationName = org, UserName = user, MailDomainName = domain, UserPassword = "Us3r!" + user });

        /// <summary>A new mailbox in the new mail domain of a new organization.</summary>
        private ExchangeMailboxSettingsPDto NewMailbox(string user)
        {
            var org = NewName();
            var domain = org.ToLowerInvariant() + ".example";
            // The organization comes into being only through this call, which must succeed without
            // CreateVirtualOrganization.
            Assert.True(exchange.AddOrganizationMailDomain(Settings(new ExchangeMailDomainPDto { OrganizationName = org, MailDomain = domain })).IsSuccess);
            // The login is the user plus the organization name, e.g. carolEx3f9a0c12.
            var mailbox = Mailbox(org, user + org, domain);
            Assert.True(exchange.CreateUser(mailbox).IsSuccess);
            return mailbox;
        }

        [Fact]
        public void OrganizationDomainsMailboxesAddressesAndFullAccess()
        {
            // Connectivity with the default settings must succeed before any organization is
            // created.
            Assert.True(exchange.CheckConnectivity(Settings(new ExchangeSettingsPDto())).IsSuccess);

            var org = NewName();
            var organization = Settings(new ExchangeOrganizationPDto { OrganizationName = org });
            var created = exchange.CreateVirtualOrganization(organization);
            Assert.True(created.IsSuccess, created.ErrorDesc);
            // The count is the number of matching organizations: exactly one right after creation
            // and none after deletion.
            Assert.Equal(1, exchange.CheckVirtualOrganizationExists(organization).Count);

            var first = org.ToLowerInvariant() + ".example";
            var second = org.ToLowerInvariant() + "-two.example";
            // Two domains go into one organization, and the second one holds an extra address for
            // alice.
            foreach (var domain in new[] { first, second })
            {
                var mailDomain = Settings(new ExchangeMailDomainPDto { OrganizationName = org, MailDomain = domain });
                Assert.True(exchange.AddOrganizationMailDomain(mailDomain).IsSuccess);
                Assert.Equal(1, exchange.CheckMailDomainExists(mailDomain).Count);
            }

            var alice = Mailbox(org, "alice" + org, first);
            var bob = Mailbox(org, "bob" + org, first);
            foreach (var mailbox in new[] { alice, bob })
            {
                var made = exchange.CreateUser(mailbox);
                Assert.True(made.IsSuccess, made.ErrorDesc);
            }

            // The extra address keeps alice's login but uses the second domain; EmailAddress on
            // alice's DTO carries it to both the add and the set-primary call.
            var other = alice.UserName + "@" + second;
            alice.EmailAddress = other;
            Assert.True(exchange.AddUserEmailAddress(alice).IsSuccess);
            Assert.True(exchange.SetPrimaryEmailAddress(alice).IsSuccess);
            // A fresh DTO from Mailbox has no EmailAddress set, so this lookup goes by login
            // alone.
            var addresses = exchange.GetUserEmailAddresses(Mailbox(org, alice.UserName, first)).EmailAddresses;
            // OrderBy on a bool puts false first, so the first-domain address (key false) sorts
            // ahead of the other one (key true) whatever order the service returns; the check
            // needs exactly these two addresses.
            Assert.Equal(new[] { alice.UserName + "@" + first, other }, addresses.Select(a => a.EmailAddress).OrderBy(a => a != alice.UserName + "@" + first));
            // Exactly one address is primary, and it is the one set above, not the login's
            // original address.
            Assert.Equal(other, addresses.Single(a => a.IsPrimary).EmailAddress);

            var grant = new ExchangePermissionUserListPDto();
            grant.ExchangePermissionUsers.Add(new ExchangePermissionUserPDto { EmailAddress = bob.UserName + "@" + first });
            // Grants bob full access to alice's mailbox; the list read back must hold only bob.
            Assert.True(exchange.AddUserFullAccessPermission(Mailbox(org, alice.UserName, first), grant).IsSuccess);
            Assert.Equal(new[] { bob.UserName + "@" + first },
                exchange.GetUserFullAccessPermission(Mailbox(org, alice.UserName, first)).ExchangePermissionUsers.Select(u => u.EmailAddress));

            Assert.True(exchange.DeleteUser(Mailbox(org, bob.UserName, first)).IsSuccess);
            // After the deletion, the address lookup for bob fails and alice's permission list no
            // longer names him.
            Assert.False(exchange.GetUserEmailAddresses(Mailbox(org, bob.UserName, first)).IsSuccess);
            Assert.Empty(exchange.GetUserFullAccessPermission(Mailbox(org, alice.UserName, first)).ExchangePermissionUsers);

            // Deleting the organization removes it from the existence check and makes alice's
            // mailbox unreachable.
            Assert.True(exchange.DeleteVirtualOrganization(organization).IsSuccess);
            Assert.Equal(0, exchange.CheckVirtualOrganizationExists(organization).Count);
            Assert.False(exchange.GetUserEmailAddresses(Mailbox(org, alice.UserName, first)).IsSuccess);
        }

        [Fact]
        public void ExistingMailboxOrAddressIsRefused()
        {
            var carol = NewMailbox("carol");
            string org = carol.OrganizationName, domain = carol.MailDomainName;
            // Creating the same mailbox twice fails, with an error text containing exists.
            Assert.Contains("exists", exchange.CreateUser(carol).ErrorDesc);

            // Another user whose address is carol's.
            var other = Mailbox(org, "dave" + org, domain);
            // dave asks for carol's address as his own, and that must be refused.
            other.EmailAddress = carol.UserName + "@" + domain;
            Assert.False(exchange.CreateUser(other).IsSuccess);
            var taken = Mailbox(org, carol.UserName, domain);
            taken.EmailAddress = carol.UserName + "@" + domain;
            // Adding carol's own address to her again is refused as well.
            Assert.False(exchange.AddUserEmailAddress(taken).IsSuccess);
        }

        [Fact]
        public void DisabledMailboxIsFoundUntilConnectedAgain()
        {
            var erin = NewMailbox("erin");
            // The count is 0 for an enabled mailbox, 1 once it is disabled, and 0 again after
            // EnableMailbox.
            Assert.Equal(0, exchange.CheckDisabledMbxExists(erin).Count);

            Assert.True(exchange.DisableMailbox(erin).IsSuccess);
            Assert.Equal(1, exchange.CheckDisabledMbxExists(erin).Count);
            // A disabled mailbox no longer answers address lookups.
            Assert.False(exchange.GetUserEmailAddresses(erin).IsSuccess);

            Assert.True(exchange.EnableMailbox(erin).IsSuccess);
            Assert.Equal(0, exchange.CheckDisabledMbxExists(erin).Count);
            // Enabling the mailbox again restores login@domain as the primary address.
            Assert.Equal(erin.UserName + "@" + erin.MailDomainName, exchange.GetUserEmailAddresses(erin).EmailAddresses.Single(a => a.IsPrimary).EmailAddress);
        }

        [Fact]
        public void AdvancedSettingsWriteOnlyTheFlaggedValues()
        {
            var frank = NewMailbox("frank");

            // MaxSendSize and POPEnabled carry update flags and MaxReceiveSize does not, so only
            // the flagged two are written.
            var change = new ExchAdvancePropertiesPDto { MaxSendSize = "10 MB", m_bMaxSendSizeUpdated = true, MaxReceiveSize = "20 MB", POPEnabled = false, m_bPOPEnabledUpdated = true };
            Assert.True(exchange.UpdateUserAdvSettings(frank, change).IsSuccess);
            var read = exchange.GetUserAdvSettings(frank);
            Assert.Equal("10 MB", read.MaxSendSize);
            // The unflagged receive size reads back as null, while IMAP, which is left alone,
            // reads back true.
            Assert.Null(read.MaxReceiveSize);
            Assert.False(read.POPEnabled);
            Assert.True(read.IMAPEnabled);
        }

        [Fact]
        public void AccountExpiryOfAnAdUser()
        {
            var org = NewName();
            var organization = Settings(new ExchangeOrganizationPDto { OrganizationName = org });
            Assert.True(exchange.CreateVirtualOrganization(organization).IsSuccess);
            // The OU is named after the organization, and the expiry calls locate the user inside
            // it.
            var ouDn = "OU=" + org + ",DC=example,DC=local";
            // The user is created straight in AD through the directory service, with no mailbox,
            // so the expiry calls work on a plain AD account.
            var user = directory.CreateActiveDirectoryUser(new ActiveDirectoryUserPDto { DomainController = "127.0.0.1", ADAdmin = "Administrator@example.local",
                ADAdminPassword = "Passw0rd!Adm", OrganizationName = org, UserName = "gina" + org, Password = "Us3r!" + org });
            Assert.True(user.IsSuccess, user.ErrorDesc);

            // SmtpAddress carries the bare login rather than an address, and the expiry is given
            // in UTC.
            var expiry = Settings(new ExchangeUpdateAccountExpiryDatePDto { OU = ouDn, SmtpAddress = "gina" + org, ExpiryDateTime = new DateTime(2031, 5, 4, 0, 0, 0, DateTimeKind.Utc) });
            Assert.True(exchange.SetAccountExpiryDate(expiry).IsSuccess);
            var read = exchange.GetAccountExpiryDate(expiry);
            Assert.False(read.SetToNeverExpire);
            // The returned value is converted to UTC before the comparison, so a result in local
            // time still matches.
            Assert.Equal(expiry.ExpiryDateTime, read.ExpiryDateTime.ToUniversalTime());
            // With SetToNeverExpire set on the same DTO, the next write makes the account read
            // back as never expiring.
            expiry.SetToNeverExpire = true;
            Assert.True(exchange.SetAccountExpiryDate(expiry).IsSuccess);
            Assert.True(exchange.GetAccountExpiryDate(expiry).SetToNeverExpire);
            // An unknown login in the same OU is reported as a failure.
            Assert.False(exchange.SetAccountExpiryDate(Settings(new ExchangeUpdateAccountExpiryDatePDto { OU = ouDn, SmtpAddress = "nobody" + org, ExpiryDateTime = expiry.ExpiryDateTime })).IsSuccess);

            Assert.True(exchange.DeleteVirtualOrganization(organization).IsSuccess);
        }

        [Fact]
        public void WrongPasswordOrUnknownServerTypeFails()
        {
            // A wrong password fails, and the error text names the host that was tried.
            var wrong = exchange.CheckConnectivity(Settings(new ExchangeSettingsPDto(), password: "wrong"));
            Assert.False(wrong.IsSuccess);
            Assert.Contains(ExchangeFixture.ExchangeHost, wrong.ErrorDesc);

            // An unsupported server type fails, and the error text names that type.
            var unknown = exchange.CheckConnectivity(Settings(new ExchangeSettingsPDto(), type: "exchange2003"));
            Assert.False(unknown.IsSuccess);
            Assert.Contains("exchange2003", unknown.ErrorDesc);
        }

        [Fact]
        public void FactoryChoosesTheWorkerByServerType()
        {
            var logger = new HCLogging("Exchange");
            // This local helper builds a worker for the given type, with default connection
            // settings and one shared logger.
            ExchangServerBase Create(string type) => ExchangeServerFactory.Create(Settings(new ExchangeSettingsPDto(), type), logger);
            // The three spellings show that type matching ignores case; each worker is disposed by
            // its using block.
            using (var worker = Create("exchange2010")) Assert.IsType<Exchange2010Server>(worker);
            using (var worker = Create("Exchange2013")) Assert.IsType<Exchange2013Server>(worker);
            using (var worker = Create("EXCHANGE2016")) Assert.IsType<Exchange2016Server>(worker);
            // An unknown type yields null rather than an exception, so there is nothing to
            // dispose.
            Assert.Null(Create("smartermail"));
        }
    }
}
