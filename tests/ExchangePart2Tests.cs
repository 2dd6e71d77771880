/*
 * Tests distribution lists, mailbox export requests, journaling and disclaimers of the Exchange
 * service over SOAP. The program runs on the class fixture that every test in this class shares.
 * Each request passes through Settings, imported from ExchangeTests, for its connection fields.
 * NewOrganization makes a new organization, mail domain and mailboxes per test, so tests share the
 * fixture without seeing each other's objects.
 */
using System;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;
using static BRARENEX.Tests.ExchangeTests;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The members of 003's ExchangServerBase.cs over SOAP on the program of an ExchangeFixture: distribution lists,
    /// export requests, journaling and disclaimers.
    /// </summary>
    public class ExchangePart2Tests : IClassFixture<ExchangeFixture>
    {
        private readonly IExchangeServerService exchange;

        public ExchangePart2Tests(ExchangeFixture fixture)
        {
            exchange = fixture.Host.Open<IExchangeServerService>("ExchangeServerService");
        }

        /// <summary>A new organization with a mail domain and a mailbox of each name; the mailboxes' addresses.</summary>
        private string[] NewOrganization(out string org, params string[] users)
        {
            var name = org = "Ex" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var domain = org.ToLowerInvariant() + ".example";
            // The domain is added first because the mailboxes below use it.
            Assert.True(exchange.AddOrganizationMailDomain(Settings(new ExchangeMailDomainPDto { OrganizationName = org, MailDomain = domain })).IsSuccess);
            foreach (var user in users)
            {
                var made = exchange.CreateUser(Settings(new ExchangeMailboxSettingsPDto { OrganizationName = name, UserName = user + org, MailDomainName = domain, UserPassword = "Us3r!x" }));
                Assert.True(made.IsSuccess, made.ErrorDesc);
            }
            // Addresses come back in the order of users; callers take the domain from the part
            // after '@' of the first one.
            return users.Select(u => u + name + "@" + domain).ToArray();
        }

        /// <summary>
        /// A list request by organization, list name and optional member; GetAllLists is called
        /// with a null list name.
        /// </summary>
        private ExchangeGroupSettingPDto List(string org, string list, string member = null) =>
            Settings(new ExchangeGroupSettingPDto { OrganizationName = org, ListName = list, MemberAddress = member });

        [Fact]
        public void ListWithTwoMembers()
        {
            var users = NewOrganization(out var org, "alice", "bob");
            var address = "sales@" + users[0].Split('@')[1];
            var list = Settings(new ExchangeGroupSettingPDto { OrganizationName = org, ListName = "Sales " + org, EmailAddress = address, IsDistribution = true });
            var created = exchange.CreateList(list);
            Assert.True(created.IsSuccess, created.ErrorDesc);

            var added = exchange.AddMemberToListBulk(List(org, list.ListName), new MemberListPDto { Members = users.ToList() });
            Assert.True(added.IsSuccess, added.ErrorDesc);
            // Members are sorted before the comparison; users is already in order, because alice
            // sorts before bob.
            Assert.Equal(users, exchange.GetListMembers(List(org, list.ListName)).Members.OrderBy(m => m));

            var lists = exchange.GetAllLists(List(org, null)).GroupList;
            // The organization holds only this list, so Single both checks the count and picks it.
            Assert.Equal(address, lists.Single().EmailAddress);

            // The address belongs to the list now.
            Assert.False(exchange.CreateList(Settings(new ExchangeGroupSettingPDto { OrganizationName = org, ListName = "Other " + org, EmailAddress = address })).IsSuccess);
        }

        [Fact]
        public void MemberAddedByAddressIsRemovedByName()
        {
            var users = NewOrganization(out var org, "carol");
            var list = "Team " + org;
            Assert.True(exchange.CreateList(List(org, list)).IsSuccess);
            // Membership is asked by user name and list name; Count is 1 while carol is a member
            // and 0 after she is removed.
            var carol = Settings(new ExchangeMailboxSettingsPDto { UserName = "carol" + org, GroupName = list });

            // Carol is added by her address but removed by her user name; after that, removing her
            // again by address fails, and so does adding an address that no mailbox owns.
            Assert.True(exchange.AddMemberToList(List(org, list, users[0])).IsSuccess);
            Assert.Equal(1, exchange.IsUserMemberOfGroup(carol).Count);
            Assert.True(exchange.RemoveMemberFromList(List(org, list, "carol" + org)).IsSuccess);
            Assert.Equal(0, exchange.IsUserMemberOfGroup(carol).Count);
            Assert.False(exchange.RemoveMemberFromList(List(org, list, users[0])).IsSuccess);
            Assert.False(exchange.AddMemberToList(List(org, list, "nobody@" + users[0].Split('@')[1])).IsSuccess);
        }

        [Fact]
        public void ExportRequestStatusMovesOnWithEachRead()
        {
            // The organization name is not needed, so it is discarded.
            var users = NewOrganization(out _, "dave");
            Assert.True(exchange.CreateMailboxExportRequest(Settings(new ExchangeMailboxExportRequestPDto { UserEmail = users[0], PstExportPath = @"\\files\pst\dave.pst", RequestNameGuid = "r1" })).IsSuccess);
            var read = Settings(new ExgMbImportExportReqStatInputPDto { UserEmail = users[0], RequestName = "r1" });

            // Each status read moves the request on: Queued, then InProgress, with a larger
            // percentage; an unknown request name fails.
            var first = exchange.GetExgMbExportReqStat(read);
            var second = exchange.GetExgMbExportReqStat(read);
            Assert.Equal(new[] { "Queued", "InProgress" }, new[] { first.StatusDetail, second.StatusDetail });
            Assert.True(first.PercentComplete < second.PercentComplete);
            Assert.Equal("r1", second.Name);
            Assert.False(exchange.GetExgMbExportReqStat(Settings(new ExgMbImportExportReqStatInputPDto { UserEmail = users[0], RequestName = "none" })).IsSuccess);
        }

        [Fact]
        public void JournalRuleIsReadBack()
        {
            var users = NewOrganization(out var org, "erin");
            var journal = "journal@" + users[0].Split('@')[1];
            // Journaling is enabled with a journal mailbox in the organization's own domain.
            var rule = Settings(new JournalRulePDto { OrganizationName = org, JournalingMailbox = journal, JournalingMailboxPassword = "J0urnal!x", EnableJournalRule = true });
            var setUp = exchange.SetupOrganizationJournalRule(rule);
            Assert.True(setUp.IsSuccess, setUp.ErrorDesc);

            var read = exchange.GetOrganizationJournalRule(Settings(new JournalRulePDto { OrganizationName = org }));
            Assert.True(read.IsSuccess, read.ErrorDesc);
            Assert.Equal(journal, read.JournalingMailbox);
            Assert.True(read.IsEnabled);
            // The organization's mailbox is journaled, the journal mailbox is not.
            Assert.Equal(1, exchange.IsUserMemberOfGroup(Settings(new ExchangeMailboxSettingsPDto { UserName = "erin" + org, GroupName = org + " Journal" })).Count);
            // The journal mailbox is looked up by its address, because it was never created as a
            // user with a user name.
            Assert.Equal(0, exchange.IsUserMemberOfGroup(Settings(new ExchangeMailboxSettingsPDto { EmailAddress = journal, GroupName = org + " Journal" })).Count);
        }

        [Fact]
        public void DisclaimerOnAndOff()
        {
            // Two organizations without mailboxes; the second gets its own disclaimer, so reading
            // org shows that org's disclaimer only.
            NewOrganization(out var org);
            NewOrganization(out var other);
            var disclaimer = Settings(new ExchangeMailDisclaimerPDto { OrganizationName = org, DisplayName = "Legal " + org, DisclaimerText = "<p>Confidential</p>",
                Location = "Append", FallbackAction = "Wrap", RecipientLocation = "NotInOrganization" });
            Assert.True(exchange.AddOrganizationDisclaimer(disclaimer).IsSuccess);
            Assert.True(exchange.AddOrganizationDisclaimer(Settings(new ExchangeMailDisclaimerPDto { OrganizationName = other, DisplayName = "Legal " + other, DisclaimerText = "x" })).IsSuccess);
            // Reads org's disclaimers, of which there must be exactly one.
            ExchangeMailDisclaimerPDto Read() => exchange.GetOrganizationDisclaimer(Settings(new OrganizationPDto { OrganizationName = org })).MailDisclaimers.Single();

            Assert.Equal("<p>Confidential</p>", Read().DisclaimerText);
            Assert.False(Read().IsDisabled);
            // The same request object switches the disclaimer off and then on again through
            // IsDisabled, and each change is read back.
            disclaimer.IsDisabled = true;
            Assert.True(exchange.EnableDisableOrganizationDisclaimer(disclaimer).IsSuccess);
            Assert.True(Read().IsDisabled);
            disclaimer.IsDisabled = false;
            Assert.True(exchange.EnableDisableOrganizationDisclaimer(disclaimer).IsSuccess);
            Assert.False(Read().IsDisabled);
        }
    }
}
